/*
 * Removes a Sulsim stack from the flowsheet instead of building a HYSYS object for it. Only a
 * stack with exactly one inlet is handled. If that inlet comes from a thermal incinerator, the
 * HYSYS streams named like each stack outlet are deleted and the result is Success; otherwise the
 * stack is reported as Bypassed. In both cases the first outlet's target then has that outlet
 * replaced in its Sulsim inlet list by the stack's inlet stream, so it links directly upstream.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonHelper;

namespace HYSYSConverterHelper.SulsimObjectsToHYSYSObjectsConverters.UnitOperationConverters
{
    class STH_StackConverter : ISulsimObjectToHYSYSObjectConverter
    {
        public ConversionStatus ConvertSulsimObjectToHYSYSObject(SulsimObjects.SulsimDataBase sulsimObject, HYSYSObjects.IHYSYSDataRoot hysysDataRoot, out string conversionMessage)
        {
            // Any other object type fails before the data root is touched.
            if (!(sulsimObject is SulsimObjects.SulsimStack))
            {
                conversionMessage = string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Failed_UnitoperationNotSupported, sulsimObject.Name);
                return ConversionStatus.Failed;
            }

            //将Stack跳过
            ConversionStatus conversionStatus;
            SulsimObjects.SulsimStack sulsimStack = sulsimObject as SulsimObjects.SulsimStack;
            if (sulsimStack.Inlets.Count == 1)
            {
                //如果前向连接的是焚烧炉，将所有出口出来的流股删除
                if (sulsimStack.Inlets[0].Source is SulsimObjects.SulsimThermalIncinerator)
                {
                    for (int i = 0; i < sulsimStack.Outlets.Count; i++)
                    {
                        var outlet = sulsimStack.Outlets[i];
                        //在派力斯中物流的流动方向是由朔源主导的，在OutLets和Inlets中我们可以通过比较两边的名称来判定是否需要替换/删除对应的流股
                        var deleteStr = hysysDataRoot.HYSYSStreams.Where(p => string.Compare(p.Name, outlet.Name, true) == 0).FirstOrDefault();
                        if (deleteStr != null)
                            hysysDataRoot.HYSYSStreams.Remove(deleteStr);
                    }
                    conversionMessage = string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Success, sulsimStack.Name);
                    conversionStatus = ConversionStatus.Success;
                }
                else
                {
                    conversionMessage = string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_UnitOperationBypassed, sulsimStack.Name);
                    // A bypassed stack still goes on to the rewiring below; the loop's deletions
                    // are skipped, but the first outlet's stream is still removed there.
                    conversionStatus = ConversionStatus.Bypassed;
                }

                //将srcUO的入口物流替换成strack的入口物流
                if (sulsimStack.Outlets.Count > 0)
                {
                    // Only the first outlet is rewired; a null target skips all rewiring.
                    var targetObject = sulsimStack.Outlets[0].Target;
                    if (targetObject != null)
                    {
                        var outlet = sulsimStack.Outlets[0];
                        var deleteStr = hysysDataRoot.HYSYSStreams.Where(p => string.Compare(p.Name, outlet.Name, true) == 0).FirstOrDefault();
                        if (deleteStr != null)
                            hysysDataRoot.HYSYSStreams.Remove(deleteStr);

                        var delStrInTarget = targetObject.Inlets.Where(p => string.Compare(p.Name, outlet.Name, true) == 0).FirstOrDefault();
                        if (delStrInTarget != null)
                        {
                            targetObject.Inlets.Remove(delStrInTarget);
                            var addOutlet = sulsimStack.Inlets[0];

                            // The Contains check keeps the stack inlet from appearing twice when
                            // the target already lists it.
                            if (targetObject.Inlets.Contains(addOutlet) == false)
                                targetObject.Inlets.Add(addOutlet);
                        }
                    }
                }
            }
            else
            {
                // Zero inlets or several inlets fail, and no streams are removed.
                conversionMessage = string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Failed_UnitoperationNotSupported, sulsimObject.Name);
                return ConversionStatus.Failed;
            }

            return conversionStatus;
        }
    }
}
