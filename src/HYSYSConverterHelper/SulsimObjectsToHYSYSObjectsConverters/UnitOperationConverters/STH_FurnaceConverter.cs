/*
 * Converts one source reaction-furnace unit operation into a HYSYS single-chamber or two-chamber
 * furnace and adds it to the shared HYSYS data root, together with any generated streams and an
 * air-preheater heater. The entry method picks a builder from the unit-operation type. Each
 * builder first wires the furnace to HYSYS streams found by name in the root. It then copies
 * pressure, air-flow, residual, residence and preheater settings, and only then adds the furnace.
 * Status and a newline-separated message pass through every step by reference, so later steps
 * overwrite the status while the message lines pile up. The name lookups find feed and outlet
 * streams only if those HYSYS streams were added to the root beforehand.
 */
using CommonHelper;
using HYSYSObjects;
using HYSYSObjects.UnitOperations;
using SulsimObjects;
using System;
using System.Collections.Generic;
using System.Linq;

namespace HYSYSConverterHelper.SulsimObjectsToHYSYSObjectsConverters.UnitOperationConverters
{
    // 实现炉相关的所有操作。
    class STH_FurnaceConverter : ISulsimObjectToHYSYSObjectConverter
    {
        // @abstract 转换方法，传入顺流模拟转换为HYSYS的单元操作和冷流，将转换出来的HYSYS系统对象放入到hysysDataRoot中。
        // @param sulsimObject 待转换的顺流对象
        // @param hysysDataRoot HYSYS数据结构树
        // @param conversionMessage 转换消息
        // @return ConversionStatus: 转换状态
        public ConversionStatus ConvertSulsimObjectToHYSYSObject(SulsimDataBase sulsimObject, HYSYSObjects.IHYSYSDataRoot hysysDataRoot, out string conversionMessage)
        {
            // The cast yields null for anything that is not a unit operation, which sends the call
            // to the unsupported branch below.
            SulsimUnitOperationBase sulsimUnitoperation = sulsimObject as SulsimUnitOperationBase;
            // NotStarted is what the caller gets back when the type matches no case; the builders
            // change it to Failed or Success through the ref parameter.
            ConversionStatus conversionStatus = ConversionStatus.NotStarted;
            conversionMessage = "";

            if (sulsimUnitoperation != null)
            {
                IList<HYSYSUnitOperationBase> hysysOutlets;
                STHConverterHelper.IsOutletObjectExistInHYSYSDataRoot(sulsimUnitoperation.Outlets, hysysDataRoot, out hysysOutlets);
                // Each builder reports only through conversionMessage and conversionStatus. Their
                // bool results are not read here, so the returned status is whatever the last step
                // inside the builder set.
                switch (sulsimUnitoperation.SulsimUnitOpType)
                {
                    // Empirical Reaction Furnace.
                    case EnumUnitOpType.SULSIM_FURNACE_EMPIRICAL:
                        BuildEmpiricalReactionFurnace(hysysDataRoot, sulsimUnitoperation, ref conversionMessage, ref conversionStatus);
                        break;
                    // Thermodynamic Reaction Furnace.
                    case EnumUnitOpType.SULSIM_FURNACE_THERMODYNAMIC:
                        BuildThermodynamicReactionFurnace(hysysDataRoot, sulsimUnitoperation, ref conversionMessage, ref conversionStatus);
                        break;
                    // Outlet Known Reaction Furnace.
                    case EnumUnitOpType.SULSIM_FURNACE_OUTLETKNOWN:
                        BuildOutletKnownReactionFurnace(hysysDataRoot, sulsimUnitoperation, ref conversionMessage, ref conversionStatus);
                        break;
                    // Two-chamber furnace: the only case that builds a
                    // HYSYSTwoChamberReactionFurnace and expects three inlets.
                    case EnumUnitOpType.SULSIM_FURNACE_TWOCHAMBER:
                        BuildTwoChamberReactionFurnace(hysysDataRoot, sulsimUnitoperation, ref conversionMessage, ref conversionStatus);
                        break;
                    // Any other unit-operation type leaves the status NotStarted and the message
                    // empty.
                    default:
                        break;
                }

                return conversionStatus;
            }
            else
            {
                // This path adds a message line but leaves the status unchanged, so an unsupported
                // object returns NotStarted along with an explanatory line.
                conversionMessage = conversionMessage + "\r\n" + string.Format(SulsimConverterResources.SulsimConverter_Failed_UnitoperationNotSupported, sulsimObject.Name);
                return conversionStatus;
            }
        }

        #region Get Methods
        // @abstract 函数用于获取炉模型类型。
        // @param value sulsim炉模型类型代码
        // @return EmpiricalModel hysysl类型的炉模型类型代码
        EmpiricalModel GetEmpiricalModel(int value)
        {
            EmpiricalModel empiricalModel; 
            // Maps the stored integer code to a HYSYS empirical model; for example, code 3 gives
            // ModelLudwig and code 1 gives ModelRestricted.
            switch (value)
            {
                case 0:
                    empiricalModel = EmpiricalModel.ModelRBD;
                    break;
                case 1:
                    empiricalModel = EmpiricalModel.ModelRestricted;
                    break;
                case 2:
                    empiricalModel = EmpiricalModel.ModelUnrestricted;
                    break;
                case 3:
                    empiricalModel = EmpiricalModel.ModelLudwig;
                    break;
                // Any out-of-range code, such as 7 or -1, falls back to ModelRBD, the same result
                // as code 0.
                default:
                    empiricalModel = EmpiricalModel.ModelRBD;
                    break;
            }

            return empiricalModel;
        }

        // @abstract 函数用于判断是否有进料流，返回空气流和油气流
        // @param feeds 反应炉的进料流
        // @param sulsimAirStream 输出参数，空气流
        // @param sulsimStream 输出参数，油气流
        // @return bool 函数执行是否成功
        bool GetFeedStream(IList<SulsimStream> feeds, out SulsimAirStream sulsimAirStream, out SulsimStream sulsimStream)
        {
            sulsimAirStream = null;
            sulsimStream = null;
            // Exactly two inlets are required, one air and one gas. Any other count fails before
            // either output is set, leaving both null.
            if (feeds.Count != 2)
            {
                return false;
            }
            // This is true only when feeds[0] is a non-null air stream. Otherwise feeds[1] is
            // taken as the air stream whether or not it is one, and when it is not, no air stream
            // is found and false is returned.
            if (feeds[0] is SulsimAirStream)
            {
                sulsimAirStream = feeds[0] as SulsimAirStream;
                sulsimStream = feeds[1];
            }
            else
            {
                sulsimAirStream = feeds[1] as SulsimAirStream;
                sulsimStream = feeds[0];
            }

            // Example: inlets [gas, air] take the else branch, giving air = feeds[1] and gas =
            // feeds[0], and the method returns true.
            return sulsimAirStream != null;
        }

        // @abstract 函数用于判断是否有进料流，返回空气流和油气流。两室炉
        // @param feeds 反应炉的进料流
        // @param sulsimAirStream 输出参数，空气流
        // @param sulsimStreamToChamber1 输出参数，进入第一室的油气流
        // @param sulsimStreamToChamber2 输出参数，进入第二室的油气流
        // @return bool 函数执行是否成功
        bool GetFeedStreamForTwoChamberReactionFurnace(IList<SulsimStream> feeds, out SulsimAirStream sulsimAirStream, out SulsimStream sulsimStreamToChamber1,out SulsimStream sulsimStreamToChamber2)
        {
            sulsimAirStream = null;
            sulsimStreamToChamber1 = null;
            sulsimStreamToChamber2 = null;
            // Exactly three inlets are required: one air stream and one gas stream for each
            // chamber. Any other count leaves all three outputs null.
            if (feeds.Count != 3)
            {
                return false;
            }

            // Streams are matched by type and pipe type rather than by position, so inlet order
            // does not matter. If more than one air stream appears, the last one is kept.
            foreach (SulsimStream stream in feeds)
            {
                if (stream is SulsimAirStream)
                {
                    sulsimAirStream = stream as SulsimAirStream;
                    continue;
                }
                else if (stream != null)
                {
                    // Pipe type SULSIM_1 marks the chamber-1 gas; every other pipe type goes to
                    // chamber 2. If two gas streams share a type, the later one overwrites the
                    // earlier, the other output stays null and the match fails.
                    if (stream.SulsimPipeType == EnumPipeType.SULSIM_1)
                    {
                        sulsimStreamToChamber1 = stream;
                    }
                    else
                    {
                        sulsimStreamToChamber2 = stream;
                    }
                }
                else
                {
                    // A null entry ends the scan at once and reports failure, even if some outputs
                    // were already filled.
                    return false;
                }
            }

            // Example: [gas with SULSIM_1, air, gas with another pipe type] fills all three
            // outputs and returns true.
            return sulsimAirStream != null && sulsimStreamToChamber1 != null && sulsimStreamToChamber2 != null;
        }
        #endregion

        #region Merhods About Constructing Hysys Furnace Related Objects

        // @abstract 建立经验关系式反应炉的HYSYS数据结构树
        // @param hysysDataRoot Hysys数据结构树
        // @param sulsimUnitoperation Sulsim反应炉
        // @param conversionMessage 转换出错信息
        bool BuildEmpiricalReactionFurnace(IHYSYSDataRoot hysysDataRoot, SulsimUnitOperationBase sulsimUnitoperation, ref string conversionMessage, ref ConversionStatus conversionStatus)
        {
            SulsimEmpiricalReactionFurnace sulsimEmpiricalReactionFurnace = sulsimUnitoperation as SulsimEmpiricalReactionFurnace;
            // The HYSYS furnace takes the source name. It is added to the root only at the end,
            // after every setting below has been applied.
            HYSYSSingleChamberReactionFurnace newSingleChamberReactionFurnace = new HYSYSSingleChamberReactionFurnace(sulsimUnitoperation.Name);
            // A connection failure leaves its Failed status and message, and the furnace is not added.
            if (!BuildConnection(sulsimEmpiricalReactionFurnace, hysysDataRoot, newSingleChamberReactionFurnace, ref conversionMessage, ref conversionStatus))
            {
                return false;
            }
            // Setup data for Empirical Reaction Furnace.
            // Furnace Model.
            newSingleChamberReactionFurnace.FurnaceModel = FurnaceModel.ModelEmpiricalRelationship;
            // An unknown model code becomes ModelRBD through GetEmpiricalModel.
            newSingleChamberReactionFurnace.EmpiricalModel = this.GetEmpiricalModel(sulsimEmpiricalReactionFurnace.EmpiricalModelType);

            // Setup pressure data.
            if (sulsimEmpiricalReactionFurnace.PressureDropOrOutletPressure.Type == VariableValueType.SULSIM_EXPLICIT)
            {
                // An explicit value is taken as the pressure drop across the furnace. Any other
                // type is treated as an outlet pressure and converted to absolute before it is
                // written onto the outlet stream.
                newSingleChamberReactionFurnace.DeltaP = sulsimEmpiricalReactionFurnace.PressureDropOrOutletPressure.Value;
            }
            else
            {
                // This writes onto the HYSYS outlet stream that BuildConnection assigned or
                // created, which is why the connection step has to run first.
                newSingleChamberReactionFurnace.OutletGas.Pressure = sulsimUnitoperation.ConvertToAbsolutePressure(sulsimEmpiricalReactionFurnace.PressureDropOrOutletPressure.Value);
            }

            // Setup fixed flow data.
            // Air/Amine Gas Ratio.
            if (sulsimEmpiricalReactionFurnace.ControlledAirOrOthers.Type != VariableValueType.SULSIM_EXPLICIT)
            {
                // An explicit controlled-air value sets nothing here. The fixed types choose
                // between an air/gas ratio on the furnace and a molar or mass flow on the air
                // stream, and any other type also sets nothing.
                if (sulsimEmpiricalReactionFurnace.ControlledAirOrOthers.Type == VariableValueType.SULSIM_FIXED)
                {
                    newSingleChamberReactionFurnace.AGRatio = sulsimEmpiricalReactionFurnace.ControlledAirOrOthers.Value;
                }
                else if (sulsimEmpiricalReactionFurnace.ControlledAirOrOthers.Type == VariableValueType.SULSIM_FIXED_MOLARFLOW)
                {
                    // These flows go onto the original air feed stream. The preheater step runs
                    // later and makes that stream the heater inlet, so the fixed flow stays on the
                    // heater's feed.
                    newSingleChamberReactionFurnace.AirStream.MolarFlow = sulsimEmpiricalReactionFurnace.ControlledAirOrOthers.Value;
                }
                else if (sulsimEmpiricalReactionFurnace.ControlledAirOrOthers.Type == VariableValueType.SULSIM_FIXED_MASSFLOW)
                {
                    newSingleChamberReactionFurnace.AirStream.MassFlow = sulsimEmpiricalReactionFurnace.ControlledAirOrOthers.Value;
                }
            }

            // Setup Residual Data.
            if (!VariableHelper.IsSulsimDoubleValueEmpty(sulsimEmpiricalReactionFurnace.MaxSulphurConversion))
            {
                // Each residual setting is optional. It is copied only when VariableHelper reports
                // the value as not empty; otherwise the furnace property is left untouched and no
                // residual entry is added.
                newSingleChamberReactionFurnace.MaxSulfurConversion = sulsimEmpiricalReactionFurnace.MaxSulphurConversion;
            }

            if (!VariableHelper.IsSulsimDoubleValueEmpty(sulsimEmpiricalReactionFurnace.ResidualCO))
            {
                // Residual entries are appended in the order CO, H2, COS, CS2, skipping empty
                // ones. For example, with only H2 and CS2 set, the list holds two entries, H2 then
                // CS2.
                newSingleChamberReactionFurnace.ReactionResiduals.Add(new ComponentReactionResidual() { ComponentName = "CO", ResidualFraction = sulsimEmpiricalReactionFurnace.ResidualCO });
            }

            if (!VariableHelper.IsSulsimDoubleValueEmpty(sulsimEmpiricalReactionFurnace.ResidualH2))
            {
                newSingleChamberReactionFurnace.ReactionResiduals.Add(new ComponentReactionResidual() { ComponentName = "H2", ResidualFraction = sulsimEmpiricalReactionFurnace.ResidualH2 });
            }

            // COS.
            if (!VariableHelper.IsSulsimDoubleValueEmpty(sulsimEmpiricalReactionFurnace.ResidualCOS))
            {
                newSingleChamberReactionFurnace.ReactionResiduals.Add(new ComponentReactionResidual() { ComponentName = "COS", ResidualFraction = sulsimEmpiricalReactionFurnace.ResidualCOS });
            }

            // CS2.
            if (!VariableHelper.IsSulsimDoubleValueEmpty(sulsimEmpiricalReactionFurnace.ResidualCS2))
            {
                newSingleChamberReactionFurnace.ReactionResiduals.Add(new ComponentReactionResidual() { ComponentName = "CS2", ResidualFraction = sulsimEmpiricalReactionFurnace.ResidualCS2 });
            }

            // Residence Data.
            // ResidenceTime.
            if (sulsimEmpiricalReactionFurnace.EquipmentData.ResidenceTimeOrVolume.Type == VariableValueType.SULSIM_EXPLICIT)
            {
                // An explicit value means residence time; any other type is read as the furnace
                // volume.
                newSingleChamberReactionFurnace.ResidenceTime = sulsimEmpiricalReactionFurnace.EquipmentData.ResidenceTimeOrVolume.Value;
            }
            // Volume.
            else
            {
                newSingleChamberReactionFurnace.Volume = sulsimEmpiricalReactionFurnace.EquipmentData.ResidenceTimeOrVolume.Value;
            }

            // The preheater step runs after the air flows are set and before the furnace is added.
            // It writes its own status and message into the shared parameters, but its return
            // value is ignored.
            this.BuildAirPreheaterData(sulsimEmpiricalReactionFurnace, hysysDataRoot, newSingleChamberReactionFurnace, ref conversionMessage, ref conversionStatus);

            // Add Hysys objects to hysysDataRoot.
            hysysDataRoot.HYSYSUnitOperations.Add(newSingleChamberReactionFurnace);

            // The message now holds, in order, the connection line, the preheater line and this
            // success line, each preceded by a newline. The status becomes Success here whatever
            // the preheater step left.
            conversionMessage = conversionMessage + "\r\n" + string.Format(SulsimConverterResources.SulsimConverter_Success, sulsimUnitoperation.Name);
            conversionStatus = ConversionStatus.Success;
            return true;
        }

        // @abstract 建立热力学平衡单室炉的HYSYS数据结构树
        // @param hysysDataRoot Hysys数据结构树
        // @param sulsimUnitoperation Sulsim反应炉
        // @param conversionMessage 转换出错信息
        bool BuildThermodynamicReactionFurnace(IHYSYSDataRoot hysysDataRoot, SulsimUnitOperationBase sulsimUnitoperation, ref string conversionMessage, ref ConversionStatus conversionStatus)
        {
            // Follows the same sequence as the empirical builder, but with no empirical model code
            // and no residual data.
            SulsimThermodynamicReactionFurnace sulsimThermodynamicReactionFurnace = sulsimUnitoperation as SulsimThermodynamicReactionFurnace;
            HYSYSSingleChamberReactionFurnace newSingleChamberReactionFurnace = new HYSYSSingleChamberReactionFurnace(sulsimUnitoperation.Name);

            // On a failed connection the furnace is neither configured nor added, and the Failed
            // status from BuildConnection reaches the entry method.
            if (!this.BuildConnection(sulsimThermodynamicReactionFurnace, hysysDataRoot, newSingleChamberReactionFurnace, ref conversionMessage, ref conversionStatus))
            {
                return false;
            }

            // Setup data for Thermodynamic Reaction Furnace.
            // Furnace Model.
            newSingleChamberReactionFurnace.FurnaceModel = FurnaceModel.ModelThermodynamicEquilibrium;

            // Setup pressure data.
            if (sulsimThermodynamicReactionFurnace.PressureDropOrOutletPressure.Type == VariableValueType.SULSIM_EXPLICIT)
            {
                newSingleChamberReactionFurnace.DeltaP = sulsimThermodynamicReactionFurnace.PressureDropOrOutletPressure.Value;
            }
            else
            {
                // As in the empirical builder, this writes onto the outlet stream chosen or
                // created during the connection step.
                newSingleChamberReactionFurnace.OutletGas.Pressure = sulsimUnitoperation.ConvertToAbsolutePressure(sulsimThermodynamicReactionFurnace.PressureDropOrOutletPressure.Value);
            }

            // Setup fixed flow data.
            // Air to be added if stoichiometric.
            if (sulsimThermodynamicReactionFurnace.ControlledAirOrOthers.Type == VariableValueType.SULSIM_EXPLICIT)
            {
                // Unlike the empirical builder, an explicit controlled-air value sets the air
                // molar flow to twice the inlet gas molar flow as it currently stands on the HYSYS
                // stream. For example, an inlet of 100 gives an air flow of 200; the explicit
                // value itself is not used.
                newSingleChamberReactionFurnace.AirStream.MolarFlow = 2 * newSingleChamberReactionFurnace.InletGas.MolarFlow;
            }
            // Air/Amine Gas Ratio.
            else
            {
                // Non-explicit types are handled as in the empirical builder: a ratio, a molar
                // flow or a mass flow, and any other type sets nothing.
                if (sulsimThermodynamicReactionFurnace.ControlledAirOrOthers.Type == VariableValueType.SULSIM_FIXED)
                {
                    newSingleChamberReactionFurnace.AGRatio = sulsimThermodynamicReactionFurnace.ControlledAirOrOthers.Value;
                }
                else if (sulsimThermodynamicReactionFurnace.ControlledAirOrOthers.Type == VariableValueType.SULSIM_FIXED_MOLARFLOW)
                {
                    newSingleChamberReactionFurnace.AirStream.MolarFlow = sulsimThermodynamicReactionFurnace.ControlledAirOrOthers.Value;
                }
                else if (sulsimThermodynamicReactionFurnace.ControlledAirOrOthers.Type == VariableValueType.SULSIM_FIXED_MASSFLOW)
                {
                    newSingleChamberReactionFurnace.AirStream.MassFlow = sulsimThermodynamicReactionFurnace.ControlledAirOrOthers.Value;
                }
            }

            // Residence Data.
            // ResidenceTime.
            if (sulsimThermodynamicReactionFurnace.EquipmentData.ResidenceTimeOrVolume.Type == VariableValueType.SULSIM_EXPLICIT)
            {
                // An explicit value is the residence time; otherwise it is the volume, as in the
                // other single-chamber builders.
                newSingleChamberReactionFurnace.ResidenceTime = sulsimThermodynamicReactionFurnace.EquipmentData.ResidenceTimeOrVolume.Value;
            }
            // Volume.
            else
            {
                newSingleChamberReactionFurnace.Volume = sulsimThermodynamicReactionFurnace.EquipmentData.ResidenceTimeOrVolume.Value;
            }

            // This runs before the furnace is added, so any heater and its outlet stream enter the
            // root ahead of the furnace.
            this.BuildAirPreheaterData(sulsimThermodynamicReactionFurnace, hysysDataRoot, newSingleChamberReactionFurnace, ref conversionMessage, ref conversionStatus);

            // Add Hysys objects to hysysDataRoot.
            hysysDataRoot.HYSYSUnitOperations.Add(newSingleChamberReactionFurnace);

            // The status becomes Success here regardless of what the preheater step set.
            conversionMessage = conversionMessage + "\r\n" + string.Format(SulsimConverterResources.SulsimConverter_Success, sulsimUnitoperation.Name);
            conversionStatus = ConversionStatus.Success;
            return true;
        }

        // @abstract 建立规定了出口条件的单室炉的HYSYS数据结构树
        // @param hysysDataRoot Hysys数据结构树
        // @param sulsimUnitoperation Sulsim反应炉
        // @param conversionMessage 转换出错信息
        bool BuildOutletKnownReactionFurnace(IHYSYSDataRoot hysysDataRoot, SulsimUnitOperationBase sulsimUnitoperation, ref string conversionMessage, ref ConversionStatus conversionStatus)
        {
            // Configures an outlet-composition furnace. No air-flow control or residual data is
            // copied; the outlet composition takes their place.
            SulsimOutletKnownReactionFurnace sulsimOutletKnownReactionFurnace = sulsimUnitoperation as SulsimOutletKnownReactionFurnace;
            HYSYSSingleChamberReactionFurnace newSingleChamberReactionFurnace = new HYSYSSingleChamberReactionFurnace(sulsimUnitoperation.Name);
            if (!this.BuildConnection(sulsimOutletKnownReactionFurnace, hysysDataRoot, newSingleChamberReactionFurnace, ref conversionMessage, ref conversionStatus))
            {
                return false;
            }

            // Setup data for Outlet Known Reaction Furnace.
            // Furnace Model.
            newSingleChamberReactionFurnace.FurnaceModel = FurnaceModel.ModelOutletComposition;
            // Setup pressure data.
            if (sulsimOutletKnownReactionFurnace.PressureDropOrOutletPressure.Type == VariableValueType.SULSIM_EXPLICIT)
            {
                newSingleChamberReactionFurnace.DeltaP = sulsimOutletKnownReactionFurnace.PressureDropOrOutletPressure.Value;
            }
            else
            {
                newSingleChamberReactionFurnace.OutletGas.Pressure = sulsimUnitoperation.ConvertToAbsolutePressure(sulsimOutletKnownReactionFurnace.PressureDropOrOutletPressure.Value);
            }

            //Setup Compositions Data.
            newSingleChamberReactionFurnace.Compositions = PublicMethods.SetupSulsimCompositionDic(sulsimOutletKnownReactionFurnace.Compositions);

            // Residence Data.
            // ResidenceTime.
            if (sulsimOutletKnownReactionFurnace.EquipmentData.ResidenceTimeOrVolume.Type == VariableValueType.SULSIM_EXPLICIT)
            {
                // An explicit value is the residence time; otherwise it is the volume.
                newSingleChamberReactionFurnace.ResidenceTime = sulsimOutletKnownReactionFurnace.EquipmentData.ResidenceTimeOrVolume.Value;
            }
            // Volume.
            else
            {
                newSingleChamberReactionFurnace.Volume = sulsimOutletKnownReactionFurnace.EquipmentData.ResidenceTimeOrVolume.Value;
            }

            // The air preheater is built the same way as for the other single-chamber furnaces,
            // after the connection step has set AirStream.
            this.BuildAirPreheaterData(sulsimOutletKnownReactionFurnace, hysysDataRoot, newSingleChamberReactionFurnace, ref conversionMessage, ref conversionStatus);

            // Add Hysys objects to hysysDataRoot.
            hysysDataRoot.HYSYSUnitOperations.Add(newSingleChamberReactionFurnace);

            // The final status is Success, overwriting whatever the preheater step recorded.
            conversionMessage = conversionMessage + "\r\n" + string.Format(SulsimConverterResources.SulsimConverter_Success, sulsimUnitoperation.Name);
            conversionStatus = ConversionStatus.Success;
            return true;
        }

        // @abstract 建立两室炉的HYSYS数据结构树
        // @param hysysDataRoot Hysys数据结构树
        // @param sulsimUnitoperation Sulsim反应炉
        // @param conversionMessage 转换出错信息
        bool BuildTwoChamberReactionFurnace(IHYSYSDataRoot hysysDataRoot, SulsimUnitOperationBase sulsimUnitoperation, ref string conversionMessage, ref ConversionStatus conversionStatus)
        {
            // The settings below are read through this empirical-furnace cast of the source
            // object, while the connection step tests the object itself for the two-chamber type.
            SulsimEmpiricalReactionFurnace sulsimEmpiricalReactionFurnace = sulsimUnitoperation as SulsimEmpiricalReactionFurnace;
            HYSYSTwoChamberReactionFurnace newTwoChamberReactionFurnace = new HYSYSTwoChamberReactionFurnace(sulsimUnitoperation.Name);
            // The connection step accepts only a two-chamber source; on failure the furnace is not
            // added and the step's Failed status stands.
            if (!this.BuildConnectionForTwoChamberReactionFurnace(sulsimEmpiricalReactionFurnace, hysysDataRoot, newTwoChamberReactionFurnace, ref conversionMessage, ref conversionStatus))
            {
                return false;
            }
            // Setup data for Empirical Reaction Furnace.
            // Furnace Model.
            newTwoChamberReactionFurnace.FurnaceModel = FurnaceModel.ModelEmpiricalRelationship;
            // The two-chamber furnace uses the same empirical model mapping and the same empirical
            // settings as the single-chamber one.
            newTwoChamberReactionFurnace.EmpiricalModel = this.GetEmpiricalModel(sulsimEmpiricalReactionFurnace.EmpiricalModelType);

            // Setup pressure data.
            if (sulsimEmpiricalReactionFurnace.PressureDropOrOutletPressure.Type == VariableValueType.SULSIM_EXPLICIT)
            {
                newTwoChamberReactionFurnace.DeltaP = sulsimEmpiricalReactionFurnace.PressureDropOrOutletPressure.Value;
            }
            else
            {
                // The outlet pressure goes onto the single outlet stream; there is no per-chamber
                // pressure setting.
                newTwoChamberReactionFurnace.OutletGas.Pressure = sulsimUnitoperation.ConvertToAbsolutePressure(sulsimEmpiricalReactionFurnace.PressureDropOrOutletPressure.Value);
            }

            // Setup fixed flow data.
            // Air/Amine Gas Ratio.
            if (sulsimEmpiricalReactionFurnace.ControlledAirOrOthers.Type != VariableValueType.SULSIM_EXPLICIT)
            {
                // The air-control rules match the single-chamber empirical furnace. Flows are
                // written on the one AirStream property that the connection step filled.
                if (sulsimEmpiricalReactionFurnace.ControlledAirOrOthers.Type == VariableValueType.SULSIM_FIXED)
                {
                    newTwoChamberReactionFurnace.AGRatio = sulsimEmpiricalReactionFurnace.ControlledAirOrOthers.Value;
                }
                else if (sulsimEmpiricalReactionFurnace.ControlledAirOrOthers.Type == VariableValueType.SULSIM_FIXED_MOLARFLOW)
                {
                    newTwoChamberReactionFurnace.AirStream.MolarFlow = sulsimEmpiricalReactionFurnace.ControlledAirOrOthers.Value;
                }
                else if (sulsimEmpiricalReactionFurnace.ControlledAirOrOthers.Type == VariableValueType.SULSIM_FIXED_MASSFLOW)
                {
                    newTwoChamberReactionFurnace.AirStream.MassFlow = sulsimEmpiricalReactionFurnace.ControlledAirOrOthers.Value;
                }
            }

            // Setup Residual Data.
            if (!VariableHelper.IsSulsimDoubleValueEmpty(sulsimEmpiricalReactionFurnace.MaxSulphurConversion))
            {
                newTwoChamberReactionFurnace.MaxSulfurConversion = sulsimEmpiricalReactionFurnace.MaxSulphurConversion;
            }

            if (!VariableHelper.IsSulsimDoubleValueEmpty(sulsimEmpiricalReactionFurnace.ResidualCO))
            {
                // Residuals are appended in the order CO, H2, COS, CS2, and empty values are
                // skipped.
                newTwoChamberReactionFurnace.ReactionResiduals.Add(new ComponentReactionResidual() { ComponentName = "CO", ResidualFraction = sulsimEmpiricalReactionFurnace.ResidualCO });
            }

            if (!VariableHelper.IsSulsimDoubleValueEmpty(sulsimEmpiricalReactionFurnace.ResidualH2))
            {
                newTwoChamberReactionFurnace.ReactionResiduals.Add(new ComponentReactionResidual() { ComponentName = "H2", ResidualFraction = sulsimEmpiricalReactionFurnace.ResidualH2 });
            }

            // COS.
            if (!VariableHelper.IsSulsimDoubleValueEmpty(sulsimEmpiricalReactionFurnace.ResidualCOS))
            {
                newTwoChamberReactionFurnace.ReactionResiduals.Add(new ComponentReactionResidual() { ComponentName = "COS", ResidualFraction = sulsimEmpiricalReactionFurnace.ResidualCOS });
            }

            // CS2.
            if (!VariableHelper.IsSulsimDoubleValueEmpty(sulsimEmpiricalReactionFurnace.ResidualCS2))
            {
                newTwoChamberReactionFurnace.ReactionResiduals.Add(new ComponentReactionResidual() { ComponentName = "CS2", ResidualFraction = sulsimEmpiricalReactionFurnace.ResidualCS2 });
            }

            // Residence Data.
            // ResidenceTime.
            if (sulsimEmpiricalReactionFurnace.EquipmentData.ResidenceTimeOrVolume.Type == VariableValueType.SULSIM_EXPLICIT)
            {
                // An explicit value is the residence time; otherwise it is the volume.
                newTwoChamberReactionFurnace.ResidenceTime = sulsimEmpiricalReactionFurnace.EquipmentData.ResidenceTimeOrVolume.Value;
            }
            // Volume.
            else
            {
                newTwoChamberReactionFurnace.Volume = sulsimEmpiricalReactionFurnace.EquipmentData.ResidenceTimeOrVolume.Value;
            }

            // Because the preheater step takes the furnace base type, it rewires this furnace's
            // air stream the same way as for single-chamber furnaces.
            this.BuildAirPreheaterData(sulsimEmpiricalReactionFurnace, hysysDataRoot, newTwoChamberReactionFurnace, ref conversionMessage, ref conversionStatus);

            // Add Hysys objects to hysysDataRoot.
            hysysDataRoot.HYSYSUnitOperations.Add(newTwoChamberReactionFurnace);

            // The status is set to Success after the preheater step, so this is what the entry
            // method returns.
            conversionMessage = conversionMessage + "\r\n" + string.Format(SulsimConverterResources.SulsimConverter_Success, sulsimUnitoperation.Name);
            conversionStatus = ConversionStatus.Success;
            return true;
        }

        // @abstract 添加单室炉的冷流
        // @param sulsimReactionFurnace Sulsim 反应炉
        // @param hysysDataRoot Hysys数据结构树
        // @param singleChamberReactionFurnace Hysys单室炉
        bool BuildConnection(SulsimUnitOperationBase sulsimReactionFurnace, IHYSYSDataRoot hysysDataRoot, HYSYSSingleChamberReactionFurnace singleChamberReactionFurnace, ref string conversionMessage, ref ConversionStatus conversionStatus)
        {
            // Only the three single-chamber source types are accepted. A two-chamber source is
            // rejected here; BuildConnectionForTwoChamberReactionFurnace handles that type.
            if (!(sulsimReactionFurnace is SulsimEmpiricalReactionFurnace) && !(sulsimReactionFurnace is SulsimThermodynamicReactionFurnace) && !(sulsimReactionFurnace is SulsimOutletKnownReactionFurnace))
            {
                conversionMessage = conversionMessage + "\r\n" + string.Format(SulsimConverterResources.SulsimConverter_Failed_UnitoperationNotSupported, sulsimReactionFurnace.Name);
                conversionStatus = ConversionStatus.Failed;
                return false;
            }

            SulsimAirStream sulsimAirStream;
            SulsimStream sulsimStream;
            // As for the two-chamber furnace, an inlet mismatch is reported and stops the
            // connection step before any stream lookup.
            if (!this.GetFeedStream(sulsimReactionFurnace.Inlets, out sulsimAirStream, out sulsimStream))
            {
                conversionMessage = conversionMessage + "\r\n" + string.Format(SulsimConverterResources.SulsimConverter_Error_ConnnectionInfo, sulsimReactionFurnace.Name);
                conversionStatus = ConversionStatus.Failed;
                return false;
            }
            
            // Add default hysys streams.
            singleChamberReactionFurnace.AirStream = hysysDataRoot.HYSYSStreams.FirstOrDefault(x => x.Name == sulsimAirStream.Name);
            // Streams are matched by exact name against the root. The first match wins, and with
            // no match FirstOrDefault leaves the property null.
            singleChamberReactionFurnace.InletGas = hysysDataRoot.HYSYSStreams.FirstOrDefault(x => x.Name == sulsimStream.Name);

            // Only the first source outlet is used; any further outlets are not connected.
            if (sulsimReactionFurnace.Outlets.Count > 0)
            {
                singleChamberReactionFurnace.OutletGas = hysysDataRoot.HYSYSStreams.FirstOrDefault(x => x.Name == sulsimReactionFurnace.Outlets[0].Name);
            }
            else
            {
                // With no source outlet, a new outlet stream with a generated name is added to the
                // root, with the furnace as its source and no destination.
                HYSYSStream newHYSYSStream = new HYSYSStream(NameGenerator.GenerateStreamName());
                hysysDataRoot.HYSYSStreams.Add(newHYSYSStream);
                newHYSYSStream.Destination = null;
                newHYSYSStream.Source = singleChamberReactionFurnace;

                singleChamberReactionFurnace.OutletGas = newHYSYSStream;
            }

            // This Success is overwritten by the later steps of the calling builder, while the
            // connection message stays in the accumulated text.
            conversionMessage = conversionMessage + "\r\n" + string.Format(SulsimConverterResources.SulsimConverter_Success_ConvertConnectionInfo, sulsimReactionFurnace.Name);
            conversionStatus = ConversionStatus.Success;
            return true;
        }

        // @abstract 添加两室炉的冷流
        // @param sulsimReactionFurnace Sulsim 反应炉
        // @param hysysDataRoot Hysys数据结构树
        // @param twoChamberReactionFurnace Hysys两室炉
        bool BuildConnectionForTwoChamberReactionFurnace(SulsimUnitOperationBase sulsimReactionFurnace, IHYSYSDataRoot hysysDataRoot, HYSYSTwoChamberReactionFurnace twoChamberReactionFurnace, ref string conversionMessage, ref ConversionStatus conversionStatus)
        {
            // Only a two-chamber source is accepted; the single-chamber types are rejected.
            if (!(sulsimReactionFurnace is SulsimTwoChamberReactionFurnace))
            {
                conversionMessage = conversionMessage + "\r\n" + string.Format(SulsimConverterResources.SulsimConverter_Failed_UnitoperationNotSupported, sulsimReactionFurnace.Name);
                conversionStatus = ConversionStatus.Failed;
                return false;
            }

            SulsimAirStream sulsimAirStream;
            SulsimStream sulsimStreamToChamber1;
            SulsimStream sulsimStreamToChamber2;
            // An inlet mismatch is reported and stops the connection step before any stream
            // lookup.
            if (!this.GetFeedStreamForTwoChamberReactionFurnace(sulsimReactionFurnace.Inlets, out sulsimAirStream, out sulsimStreamToChamber1,out sulsimStreamToChamber2))
            {
                conversionMessage = conversionMessage + "\r\n" + string.Format(SulsimConverterResources.SulsimConverter_Error_ConnnectionInfo, sulsimReactionFurnace.Name);
                conversionStatus = ConversionStatus.Failed;
                return false;
            }

            // Add default hysys streams.
            twoChamberReactionFurnace.AirStream = hysysDataRoot.HYSYSStreams.FirstOrDefault(x => x.Name == sulsimAirStream.Name);
            // Each chamber's gas feed is looked up by name in the same way as the air stream, and
            // an unmatched name leaves that property null.
            twoChamberReactionFurnace.InletGasToChamber1 = hysysDataRoot.HYSYSStreams.FirstOrDefault(x => x.Name == sulsimStreamToChamber1.Name);
            twoChamberReactionFurnace.InletGasToChamber2 = hysysDataRoot.HYSYSStreams.FirstOrDefault(x => x.Name == sulsimStreamToChamber2.Name);

            // As in the single-chamber case, only the first outlet is used, and a generated outlet
            // stream is created when there is none.
            if (sulsimReactionFurnace.Outlets.Count > 0)
            {
                twoChamberReactionFurnace.OutletGas = hysysDataRoot.HYSYSStreams.FirstOrDefault(x => x.Name == sulsimReactionFurnace.Outlets[0].Name);
            }
            else
            {
                HYSYSStream newHYSYSStream = new HYSYSStream(NameGenerator.GenerateStreamName());
                hysysDataRoot.HYSYSStreams.Add(newHYSYSStream);
                newHYSYSStream.Destination = null;
                newHYSYSStream.Source = twoChamberReactionFurnace;

                twoChamberReactionFurnace.OutletGas = newHYSYSStream;
            }

            // The status is set to Success, and the calling builder goes on to overwrite it later.
            conversionMessage = conversionMessage + "\r\n" + string.Format(SulsimConverterResources.SulsimConverter_Success_ConvertConnectionInfo, sulsimReactionFurnace.Name);
            conversionStatus = ConversionStatus.Success;
            return true;
        }

        // @abstract 建立空气预热器相关数据结构
        // @param sulsimReactionFurnace Sulsim 反应炉
        // @param hysysDataRoot Hysys数据结构树
        // @param reactionFurnaceBase Hysys反应炉
        // @param conversionMessage 转换出错信息
        bool BuildAirPreheaterData(SulsimUnitOperationBase sulsimReactionFurnace, IHYSYSDataRoot hysysDataRoot, HYSYSReactionFurnaceBase reactionFurnaceBase, ref string conversionMessage, ref ConversionStatus conversionStatus)
        {
            // The cast accepts any reaction-furnace base type, so all four builders can share this
            // step.
            SulsimReactionFurnaceBase sulsimReactionFurnaceBase = sulsimReactionFurnace as SulsimReactionFurnaceBase;

            // A source that is not a reaction-furnace base fails with an unsupported message, and
            // nothing is added.
            if (sulsimReactionFurnaceBase == null)
            {
                conversionMessage = conversionMessage + "\r\n" + string.Format(SulsimConverterResources.SulsimConverter_Failed_UnitoperationNotSupported, sulsimReactionFurnace.Name);
                conversionStatus = ConversionStatus.Failed;
                return false;
            }

            // When the air is not preheated, nothing is built and only the success message and
            // status are recorded.
            if (sulsimReactionFurnaceBase.AirPreheaterData.IsAirPreheated)
            {
                // Add Heater to represent the air preheater.
                HYSYSHeater newHeater = new HYSYSHeater(NameGenerator.GenerateUnitOperationName("H"));
                // The heater gets a generated unit-operation name from the prefix H, and its
                // outlet stream gets a generated stream name.
                HYSYSStream newStream = new HYSYSStream(NameGenerator.GenerateStreamName());

                // The new stream links the heater to the furnace, so the original air feed becomes
                // the heater inlet and the furnace receives the heated air.
                newStream.Source = newHeater;
                newStream.Destination = reactionFurnaceBase;
                // The inlet must be read from the furnace before AirStream is replaced two lines
                // below. Swapping that order would make the heater's inlet its own outlet stream.
                newHeater.Inlet = reactionFurnaceBase.AirStream;
                newHeater.Outlet = newStream;
                reactionFurnaceBase.AirStream = newStream;

                // Both new objects are added to the root here; the calling builder adds the
                // furnace itself afterwards.
                hysysDataRoot.HYSYSStreams.Add(newStream);
                hysysDataRoot.HYSYSUnitOperations.Add(newHeater);

                // Setup detailed information of Air Preheater.
                if (sulsimReactionFurnaceBase.AirPreheaterData.PressureDropOrOutletPressure.Type == VariableValueType.SULSIM_EXPLICIT)
                {
                    // An explicit value is the heater pressure drop. Otherwise the value is an
                    // outlet pressure, converted to absolute and written onto the new stream,
                    // which is also the furnace's air feed.
                    newHeater.DeltaP = sulsimReactionFurnaceBase.AirPreheaterData.PressureDropOrOutletPressure.Value;
                }
                else
                {
                    newHeater.Outlet.Pressure = sulsimReactionFurnaceBase.ConvertToAbsolutePressure(sulsimReactionFurnaceBase.AirPreheaterData.PressureDropOrOutletPressure.Value);
                }

                if (sulsimReactionFurnaceBase.AirPreheaterData.TemperatureRiseOrOutletTemperature.Type == VariableValueType.SULSIM_EXPLICIT)
                {
                    // An explicit value is a temperature rise. Otherwise it is written directly as
                    // the outlet temperature, with no conversion step like the one used for
                    // pressure.
                    newHeater.DeltaT = sulsimReactionFurnaceBase.AirPreheaterData.TemperatureRiseOrOutletTemperature.Value;
                }
                else
                {
                    newHeater.Outlet.Temperature = sulsimReactionFurnaceBase.AirPreheaterData.TemperatureRiseOrOutletTemperature.Value;
                }
            }

            // The same success message and status are recorded whether or not a heater was added.
            conversionMessage = conversionMessage + "\r\n" + string.Format(SulsimConverterResources.SulsimConverter_Success_AirPreheaterData, sulsimReactionFurnace.Name);
            conversionStatus = ConversionStatus.Success;
            return true;
        }
        #endregion
    }
}
