/*
 * A Sulsim-to-HYSYS-object conversion result that adds no members to its base.
 */
using SulsimObjects;
using CommonHelper;

namespace HYSYSConverterHelper
{
    class ConversionResult_SulsimObjectsToHYSYSObjects : ConversionResult
    {
    }
}
