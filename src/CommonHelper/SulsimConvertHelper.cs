namespace CommonHelper
{
    public static class SulsimConvertHelper
    {
        /// <summary>
        /// Sulsim unit-operation codes, compared with SulsimUnitOpType.
        /// </summary>
        public enum SulsimUnitOperationType
        {
            ThermalIncinerator = 49,
            CatalyticIncinerator = 50
        }
    }
}
