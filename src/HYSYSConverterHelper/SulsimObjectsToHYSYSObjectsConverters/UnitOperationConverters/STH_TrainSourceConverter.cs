/*
 * Converts a Sulsim train source into a HYSYS feed stream named after the source and adds it to
 * the shared stream list. The stream carries the source's composition, temperature and absolute
 * pressure. Either water adjustment is handed to a mapping helper, or the wet/dry flow basis is
 * copied as a molar or mass flow. Both paths then replace the first successor's matching inlet so
 * that it refers to this stream by the source's own name.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace HYSYSConverterHelper.SulsimObjectsToHYSYSObjectsConverters.UnitOperationConverters
{
    class STH_TrainSourceConverter : ISulsimObjectToHYSYSObjectConverter
    {
        public ConversionStatus ConvertSulsimObjectToHYSYSObject(SulsimObjects.SulsimDataBase sulsimObject, HYSYSObjects.IHYSYSDataRoot hysysDataRoot, out string conversionMessage)
        {
            conversionMessage = "";
            ConversionStatus conversionStatus = ConversionStatus.NotStarted;

            if (sulsimObject is SulsimObjects.TrainSource)
            {
                var sulsimTrainSource = sulsimObject as SulsimObjects.TrainSource;

                //创建流股
                var hysysStream = CreateSourceStream(sulsimTrainSource);
                hysysDataRoot.HYSYSStreams.Add(hysysStream);

                if (sulsimTrainSource.IsAdjustWater)
                {
                    // The helper receives the stream by reference along with the data root; this
                    // converter applies no flow basis in this branch.
                    HYSYSObjectMappingHelper.DoWaterAdjustment(ref hysysStream, hysysDataRoot, sulsimTrainSource);

                    //修正Succ的入口名称
                    if (sulsimTrainSource.Outlets.Count >= 1)
                    {
                        //只有一个出口，就记录出口
                        var successor = sulsimTrainSource.Outlets[0].Target;
                        ResetDownstreamUOInlet(successor, hysysDataRoot, sulsimTrainSource.Name, sulsimTrainSource.Name);
                    }
                }
                else
                {
                    //正常流股，并设置对流量的操作
                    //修正Succ的入口名称
                    if (sulsimTrainSource.Outlets.Count >= 1)
                    {
                        //只有一个出口，就记录出口
                        var successor = sulsimTrainSource.Outlets[0].Target;
                        ResetDownstreamUOInlet(successor, hysysDataRoot, sulsimTrainSource.Name, sulsimTrainSource.Name);
                    }

                    //设置流量约定（摩尔/质量）
                    var flowType = sulsimTrainSource.WetFlowOrDryFlow.Type;
                    // Wet and dry bases map to the same HYSYS property and the value is copied
                    // unchanged; any other basis leaves the flow unset.
                    var flowValue = sulsimTrainSource.WetFlowOrDryFlow.Value;
                    if (flowType == SulsimObjects.BasisType.MolarWet || flowType == SulsimObjects.BasisType.MolarDry)
                    {
                        hysysStream.MolarFlow = flowValue;
                    }
                    else if (flowType == SulsimObjects.BasisType.MassWet || flowType == SulsimObjects.BasisType.MassDry)
                    {
                        hysysStream.MassFlow = flowValue;
                    }
                }

                // A train source always reports Success, even with no outlet or an unmatched flow
                // basis.
                conversionMessage = string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Success, sulsimTrainSource.Name);
                conversionStatus = ConversionStatus.Success;
            }
            else
            {
                conversionMessage += "\r\n" + string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Failed_UnitoperationNotSupported, sulsimObject.Name);
                conversionStatus = ConversionStatus.Failed;
            }

            return conversionStatus;
        }

        private HYSYSObjects.HYSYSStream CreateSourceStream(SulsimObjects.TrainSource trainSource)
        {
            var hysysStream = new HYSYSObjects.HYSYSStream(trainSource.Name);

            hysysStream.Composition = CommonHelper.PublicMethods.SetupSulsimCompositionDic(trainSource.Compositions);
            hysysStream.Temperature = trainSource.StreamTemperature;
            hysysStream.Pressure = trainSource.ConvertToAbsolutePressure(trainSource.StreamPressure);

            return hysysStream;
        }

        /// <summary>
        /// Swaps the downstream operation's Sulsim inlet from the generated link name to a new
        /// stream called newStreamName, and deletes the HYSYS stream that has the generated name.
        /// </summary>
        private void ResetDownstreamUOInlet(SulsimObjects.SulsimUnitOperationBase downstreamUO,
                                            HYSYSObjects.IHYSYSDataRoot hysysDataRoot,
                                            string newStreamName,
                                            string oldStreamName)
        {
            //根据派力斯流股的命名方式，可以得到上游流股的名称
            //派力斯流股命名规则：S_上游UO名称_下游UO名称
            string targetstrName = string.Format("{0}_{1}_{2}", "S", oldStreamName, downstreamUO.Name);
            // Sulsim names are compared ignoring case, but the HYSYS deletion below needs an exact
            // match; if no inlet matches, nothing is changed.
            var targetStr = downstreamUO.Inlets.OfType<SulsimObjects.SulsimStream>().Where(p => string.Compare(p.Name, targetstrName, true) == 0).FirstOrDefault();

            if (targetStr != null)
            {
                var deleteStr = hysysDataRoot.HYSYSStreams.FirstOrDefault(p => p.Name == targetstrName);
                if (deleteStr != null)
                    hysysDataRoot.HYSYSStreams.Remove(deleteStr);
                downstreamUO.Inlets.Remove(targetStr);
                // The replacement stream carries only its name and Target, and it is appended at
                // the end of the inlet list.
                downstreamUO.Inlets.Add(new SulsimObjects.SulsimStream(newStreamName) { Target = downstreamUO });
            }
        }
    }
}
