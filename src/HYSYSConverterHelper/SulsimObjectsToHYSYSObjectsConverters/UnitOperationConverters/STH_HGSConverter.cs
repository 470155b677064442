/*
 * Converts a Sulsim HGS unit into a HYSYS tee for its bypass outlets. Its Normal outlets are
 * moved, inside the Sulsim model, onto the associated double-pass waste heat exchanger. This
 * changes the Sulsim object graph as a side effect: the unit loses those outlets and the
 * exchanger's Outlets list gains them, with the exchanger set as their source.
 */
using System.Collections.Generic;
using HYSYSObjects;
using HYSYSObjects.UnitOperations;
using SulsimObjects;
using CommonHelper;

namespace HYSYSConverterHelper.SulsimObjectsToHYSYSObjectsConverters.UnitOperationConverters
{
    class STH_HGSConverter : ISulsimObjectToHYSYSObjectConverter
    {

        public ConversionStatus ConvertSulsimObjectToHYSYSObject(SulsimDataBase sulsimObject, IHYSYSDataRoot hysysDataRoot, out string conversionMessage)
        {
            SulsimHGS sulsimHGS = sulsimObject as SulsimHGS;

            // Exactly one inlet is required. With fewer than two outlets no tee is built, yet
            // success is still reported.
            if (sulsimHGS.Inlets.Count == 1)
            {
                if (sulsimHGS.Outlets.Count >= 2)
                {
                    // The tee gets a generated name rather than the unit's name.
                    HYSYSTee tee = new HYSYSTee(NameGenerator.GenerateUnitOperationName("T"));
                    hysysDataRoot.HYSYSUnitOperations.Add(tee);

                    tee.Inlet = tee.GetHYSYSStreamByNameIfNotFoundAddDefault(sulsimHGS.Inlets[0].Name, hysysDataRoot.HYSYSStreams);
                    tee.Inlet.Destination = tee;
                    int normalStreamNumber = 0;
                    for (int i = 0; i < sulsimHGS.Outlets.Count; i++)
                    {
                        SulsimStream sulsimStream = sulsimHGS.Outlets[i];
                        //pressure flow stream
                        if (sulsimStream.SulsimPipeType == SulsimPipeType.Normal)
                        {
                            // The first two Normal outlets are moved. A third one fails the
                            // conversion, by which time the tee and the earlier moves are already
                            // in place.
                            if (normalStreamNumber > 1)
                            {
                                conversionMessage = "\r\n" + string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Error_ConnnectionInfo, sulsimHGS.Name);
                                return ConversionStatus.Failed;
                            }
                            sulsimHGS.Outlets.Remove(sulsimStream);
                            // Removing the current outlet shifts the later ones down by one, so i
                            // is stepped back to avoid skipping the next outlet.
                            i--;
                            sulsimStream.Source = sulsimHGS.AssociateDoublePassWasteHeatExchanger;
                            sulsimHGS.AssociateDoublePassWasteHeatExchanger.Outlets.Add(sulsimStream);
                            normalStreamNumber++;
                        }
                        //byPass stream
                        else
                        {
                            // Outlets that are not Normal stay on the tee; each is looked up by
                            // name and given the tee as its source.
                            HYSYSStream hysysByPassStream = tee.GetHYSYSStreamByNameIfNotFoundAddDefault(sulsimStream.Name, hysysDataRoot.HYSYSStreams);
                            tee.Outlets.Add(hysysByPassStream);
                            hysysByPassStream.Source = tee;
                        }
                    }
                }
                conversionMessage = string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Success, sulsimObject.Name) ;
                return ConversionStatus.Success;
            }
            else
            {
                conversionMessage = "\r\n" + string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Error_ConnnectionInfo, sulsimHGS.Name);
                return ConversionStatus.Failed;
            }

        }
    }
}
