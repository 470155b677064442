/*
 * Removes a cold-side waste heat exchanger from the flowsheet by splicing its inlet stream
 * directly into its successor. It qualifies only with one inlet, one outlet and a successor that
 * lists that outlet. When it qualifies, the HYSYS stream named like the outlet is deleted, the
 * inlet stream is appended to the successor's inlets with its Target moved there, and both WHC
 * lists are emptied.
 */
using System.Collections.Generic;
using System.Linq;
using CommonHelper;

namespace HYSYSConverterHelper.SulsimObjectsToHYSYSObjectsConverters.UnitOperationConverters
{
    class STH_WHCConverter : ISulsimObjectToHYSYSObjectConverter
    {
        public ConversionStatus ConvertSulsimObjectToHYSYSObject(SulsimObjects.SulsimDataBase sulsimObject, HYSYSObjects.IHYSYSDataRoot hysysDataRoot, out string conversionMessage)
        {
            var whc = (sulsimObject as SulsimObjects.SulsimWasteHeatExchangerCold_WHC);

            //派力斯的标准也是冷路入口连接上游，冷路出口连接下游，热路进出连接HGS的对应出入口
            if (whc.Inlets.Count == 1 && whc.Outlets.Count == 1)
            {
                //设定连接
                var preUO = whc.Inlets[0].Source;
                var sucUO = whc.Outlets[0].Target;

                // The predecessor keeps the inlet stream as its outlet, since that stream now feeds
                // the successor; only the successor's link is removed, so a failure changes nothing.
                if (sucUO != null && preUO.Outlets.Contains(whc.Inlets[0]) && sucUO.Inlets.Remove(whc.Outlets[0]))
                {
                    //删除Hysys的方法：把对应的Inlet和Outlet删掉
                    var deleteStr = hysysDataRoot.HYSYSStreams.FirstOrDefault(x => x.Name == whc.Outlets[0].Name);
                    if (deleteStr != null)
                        hysysDataRoot.HYSYSStreams.Remove(deleteStr);

                    var addOutlet = whc.Inlets[0];
                    sucUO.Inlets.Add(addOutlet);
                    addOutlet.Target = sucUO;

                    // Emptied so that the WHC keeps no reference to either stream after the
                    // splice.
                    whc.Inlets.Clear();
                    whc.Outlets.Clear();

                    conversionMessage = string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Success, sulsimObject.Name);
                    return ConversionStatus.Success;
                }
            }

            // Reached on any other count or link mismatch; nothing has been changed on this path.
            conversionMessage = "\r\n" + string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Error_ConnnectionInfo, whc.Name);
            return ConversionStatus.Failed;
        }
    }
}
