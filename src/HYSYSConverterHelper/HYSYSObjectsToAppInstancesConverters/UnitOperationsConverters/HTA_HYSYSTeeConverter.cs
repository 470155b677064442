/*
 * Builds a TeeOp for a HYSYSTee. It connects the feed, adds the products with any bypass outlet
 * placed first, and writes the split ratios by position. Input that is not a tee returns Failed.
 * Errors while writing the splits are logged and lower the result to SuccessWithWarning. Errors
 * raised before that point are not caught here.
 */
using CommonHelper;
using HYSYSObjects;
using HYSYSObjects.UnitOperations;
using System;
using System.Linq;

namespace HYSYSConverterHelper.HYSYSObjectsToAppInstancesConverters.UnitOperationsConverters
{
    class HTA_HYSYSTeeConverter : HYSYSObjectToAppInstanceConverterBase, IHYSYSObjectToAppInstance
    {
        public HTA_HYSYSTeeConverter(Belnelia.HYSYS.Flowsheet flowsheet) : base(flowsheet) { }

        #region Public method
        public ConversionStatus ConvertHYSYSObjectToAppInstance(HYSYSDataBase hysysObjectData, out string conversionMessage)
        {
            conversionMessage = "";
            ConversionStatus conversionStatus = ConversionStatus.NotStarted;
            if (!(hysysObjectData is HYSYSTee))
            {
                conversionMessage = string.Format(SulsimConverterResources.SulsimConverter_Failed_UnitoperationNotSupported, hysysObjectData.Name);
                conversionStatus = ConversionStatus.Failed;
            }
            else
            {
                var teeData = hysysObjectData as HYSYSTee;

                Belnelia.HYSYS.TeeOp sruTee = _sruFlowsheet[Type.Missing].Add(teeData.Name, @"TeeOp");

                sruTee.FeedStream = GetMaterialStream(teeData.Inlet.Name);
                // Only the first outlet marked IsByPassStream counts as the bypass. Its mass and
                // molar flows are set on the target stream when they have values.
                HYSYSStream byPassStream = teeData.Outlets.OfType<HYSYSStream>().Where(p => p.IsByPassStream).FirstOrDefault();
                if (byPassStream != null)
                {
                    var sruByPassStream = GetMaterialStream(byPassStream.Name);
                    if (byPassStream.MassFlow.HasValue)
                    {
                        sruByPassStream.MassFlow.SetValue(byPassStream.MassFlow.Value, DefaultUnit.UnitsDic[UnitsBasis.MassFlow]);
                    }
                    if (byPassStream.MolarFlow.HasValue)
                    {
                        sruByPassStream.MolarFlow.SetValue(byPassStream.MolarFlow.Value, DefaultUnit.UnitsDic[UnitsBasis.MolarFlow]);
                    }
                    // Adding the bypass before the loop puts it at product index 0, which sets the
                    // order that the split ratios are matched against.
                    sruTee.Products.Add(GetMaterialStream(byPassStream.Name));
                    ResourceCleaner.ReleaseComObjectHelper(ref sruByPassStream);
                }
                // The other outlets are added in source order. The bypass is skipped by name so
                // that it is not added twice.
                for(int i = 0; i < teeData.Outlets.Count; i ++)
                {
                    if(byPassStream == null || teeData.Outlets[i].Name != byPassStream.Name)
                    {
                        sruTee.Products.Add(GetMaterialStream(teeData.Outlets[i].Name));
                    }
                }
                if(teeData.Splits != null && teeData.Splits.Count != 0)
                {
                    try
                    {
                        int numberOfProducts = sruTee.Products.Count;

                        if (numberOfProducts > 0)
                        {
                            // Split i is paired with product i in the order built above. The
                            // ratios are written in one SetValues call, and only if every slot can
                            // be modified. If any slot cannot, none are written and no warning is
                            // raised.
                            bool allRatiosAssigned = true;
                            var ratios = new double[numberOfProducts];
                            for (int i = 0; i < numberOfProducts; i++)
                            {
                                // Any exception in this block, including one from indexing Splits,
                                // is handled by the catch below.
                                ratios[i] = teeData.Splits[i].Value;
                                if (!sruTee.Splits.CanModify[i])
                                {
                                    allRatiosAssigned = false;
                                }
                            }

                            if (allRatiosAssigned)
                            {
                                sruTee.Splits.SetValues(ratios, Type.Missing);
                            }
                        }
                    }
                    catch(Exception ex)
                    {
                        conversionMessage = string.Format(SulsimConverterResources.SulsimConverter_Error_ErrorWhileConvertingUnitOp, teeData.Name);
                        DataLogger.WriteContentToLogFile(conversionMessage + "\r\nMessage: " + ex.Message + "\r\nStack trace: " + ex.StackTrace, false, PermissibleColor.defaultColor, true);
                        conversionStatus = ConversionStatus.SuccessWithWarning;
                    }
                }

                ResourceCleaner.ReleaseComObjectHelper(ref sruTee);
                // Success only when the catch above raised no warning, which is kept otherwise.
                if (conversionStatus != ConversionStatus.SuccessWithWarning)
                {
                    conversionMessage = string.Format(SulsimConverterResources.SulsimConverter_Success, teeData.Name);
                    conversionStatus = ConversionStatus.Success;
                }
            }
            return conversionStatus;
        }
        #endregion
    }
}
