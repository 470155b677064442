/*
 * Creates a mixer operation on the target flowsheet from a HYSYS mixer record and connects its
 * streams. Every inlet is added as a feed in source order and the outlet becomes the product, each
 * resolved by name. Any exception during creation or wiring is logged, the partly built operation
 * is released, and Failed is returned with the not-created message.
 */
using System;
using Belnelia.HYSYS;
using CommonHelper;
using HYSYSObjects;
using HYSYSObjects.UnitOperations;

namespace HYSYSConverterHelper.HYSYSObjectsToAppInstancesConverters.UnitOperationsConverters
{
    class HTA_HYSYSMixerConverter: HYSYSObjectToAppInstanceConverterBase, IHYSYSObjectToAppInstance
    {
        public HTA_HYSYSMixerConverter(Flowsheet flowsheet) : base(flowsheet)
        {
        }
        public ConversionStatus ConvertHYSYSObjectToAppInstance(HYSYSDataBase hysysObjectData, out string conversionMessage)
        {
            var conversionStatus = ConversionStatus.NotStarted;
            conversionMessage = "";

            var mixer = hysysObjectData as HYSYSMixer;

            // Records of any other type return Failed at once, before anything is added to the
            // flowsheet.
            if (mixer == null)
            {
                conversionMessage = String.Format(SulsimConverterResources.SulsimConverter_Failed_UnitoperationNotSupported, hysysObjectData.Name);
                return ConversionStatus.Failed;
            }

            MixerOp hysysMixerOp = null;

            try
            {
                hysysMixerOp = _sruFlowsheet.Operations.Add(mixer.Name, "MixerOpObject") as MixerOp;

                SetupMixerData(hysysMixerOp, mixer, ref conversionMessage, ref conversionStatus);

            }
            catch(Exception e)
            {
                DataLogger.WriteContentToLogFile(e.Message, true);
                ResourceCleaner.ReleaseComObjectHelper(ref hysysMixerOp);
                conversionMessage = String.Format(SulsimConverterResources.SulsimConverter_Failed_UONotCreated, hysysObjectData.Name);
                return ConversionStatus.Failed;
            }

            // Reaching here means SetupMixerData finished, which sets Success.
            return conversionStatus;
        }

        private void SetupMixerData(MixerOp hysysMixerOp, HYSYSMixer hysysMixer, ref string conversionMessage, ref ConversionStatus conversionStatus)
        {
            foreach(var hysysStream in hysysMixer.Inlets)
            {
                var sulsimStream = GetMaterialStream(hysysStream.Name);
                hysysMixerOp.Feeds.Add(sulsimStream);
            }

            var product = GetMaterialStream(hysysMixer.Outlet.Name);
            hysysMixerOp.Product = product;

            // The connection info is appended after a line break, keeping earlier message text.
            conversionMessage += "\r\n" + String.Format(SulsimConverterResources.SulsimConverter_Success_MixerConnectionInfo, hysysMixer.Name);
            conversionStatus = ConversionStatus.Success;
        }


    }
}
