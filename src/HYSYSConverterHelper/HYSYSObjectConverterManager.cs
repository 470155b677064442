/*
 * Converts a Sulsim case into a HYSYS simulation case over COM, in two rounds. The first round
 * turns the Sulsim streams and unit operations into intermediate HYSYS objects, which are cached
 * per Sulsim case file path. The second round turns those objects into live objects on a HYSYS
 * flowsheet. All state is static and shared: one HYSYS application, the current case and
 * flowsheet, per-path caches, per-path counters and the result stores for each round. Callers run
 * InitializeHysysApplication first, then ConvertCaseToHYSYS once per case, then read
 * GetConversionStatusInfo or GetConversionResult, and finally call QuitHysys.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using Belnelia.HYSYS;
using CommonHelper;
using HYSYSConverterHelper.HYSYSObjectsToAppInstancesConverters;
using HYSYSConverterHelper.HYSYSObjectsToAppInstancesConverters.StreamsConverters;
using HYSYSConverterHelper.HYSYSObjectsToAppInstancesConverters.UnitOperationsConverters;
using HYSYSConverterHelper.SulsimObjectsToHYSYSObjectsConverters.StreamConverters;
using HYSYSConverterHelper.SulsimObjectsToHYSYSObjectsConverters.UnitOperationConverters;
using HYSYSObjects;
using HYSYSObjects.UnitOperations;
using SulsimObjects;

namespace HYSYSConverterHelper
{
    /// <summary>
    /// Every member reads and writes the same static fields, and nothing here takes a lock, so all
    /// conversions share one HYSYS application and one current case and flowsheet.
    /// </summary>
    public static class HYSYSObjectConverterManager
    {
        #region Private Fields
        /// <summary>
        /// Null until InitializeHysysApplication creates the COM application. It is non-null while
        /// HYSYS is running and is released again in QuitHysys.
        /// </summary>
        private static Belnelia.HYSYS.Application _hyApp = null;
        /// <summary>
        /// The case that ConvertCaseToHYSYS is currently building. InitializeSimulationCase sets
        /// it, and it is released after a successful close.
        /// </summary>
        private static SimulationCase _hyCase = null;
        /// <summary>
        /// The flowsheet that the second round writes into: either the sub-flowsheet owned by the
        /// added SRUOp or the case's main flowsheet for the template conversion.
        /// </summary>
        private static Flowsheet _sruFlowsheet = null;

        /// <summary>
        /// Intermediate HYSYS data roots, keyed by Sulsim case file path. A path is converted in
        /// the first round only once; later calls with the same path reuse the cached root.
        /// </summary>
        private static Dictionary<string, IHYSYSDataRoot> _hysysDataRootDic = new Dictionary<string, IHYSYSDataRoot>();
        /// <summary>
        /// Per-path success, warning, error and ignored counters. OutputMessage updates them, and
        /// GetConversionResult and RemoveConversionResult read or reset them. An entry is added in
        /// the same place as the data root, so both dictionaries always hold the same keys.
        /// </summary>
        private static Dictionary<string, ConversionResultItem> _conversionResultItemDic = new Dictionary<string, ConversionResultItem>();

        /// <summary>
        /// Results of the first round (Sulsim object to HYSYS object), stored per source path and
        /// read back by GetConversionStatusInfo.
        /// </summary>
        private static IConversionResults _conversionResult_SulsimObjectToHYSYSObject = new ConversionResultsImplementation();
        /// <summary>
        /// Results of the second round (HYSYS object to application instance), stored per source
        /// path. RemoveConversionResult can clear them on their own.
        /// </summary>
        private static IConversionResults _conversionResult_HYSYSObjectToAppInstance = new ConversionResultsImplementation();

        /// <summary>
        /// Resolved only at the end of a successful first InitializeHysysApplication. Both
        /// conversion rounds and OutputMessage call it, so initialisation has to come first.
        /// </summary>
        private static IMessageOutput _messageOutput = null;
        #endregion

        #region Public Members
        /// <summary>
        /// Starts HYSYS once and keeps it hidden. It returns true if it was already running or the
        /// start succeeds, and false if the COM type cannot be created or set up. Errors are
        /// written to the log, not thrown.
        /// </summary>
        public static bool InitializeHysysApplication()
        {
            // A second call does not start another HYSYS instance; it reports success at once.
            if (_hyApp != null)
            {
                return true;
            }

            try
            {
                // Looks up the COM class registered under this ProgID and creates an instance of
                // it. A failure to resolve or create it raises an exception and lands in the catch
                // below.
                var vType = Type.GetTypeFromProgID("HYSYS.Application.V12.0");
                _hyApp = Activator.CreateInstance(vType) as Belnelia.HYSYS.Application;
                if (_hyApp == null)
                {
                    return false;
                }

                // Publishes the installation path of the running HYSYS through
                // HYSYSApllicationPath.Path for other code to use.
                HYSYSApllicationPath.Path = _hyApp.Path;
                _hyApp.Visible = false;
            }
            catch (Exception exception)
            {
                DataLogger.WriteContentToLogFile(string.Format("Error occured while InitializeHysysApplication\r\nMessage: {0}\r\nStack: {1}", exception.Message, exception.StackTrace), false, PermissibleColor.Editor_Text_Default, clearOldContent: true, needLogTime: true);
                return false;
            }

            // The message sink is resolved only after HYSYS is up, so a failed start leaves it
            // unset.
            if (_messageOutput == null)
            {
                _messageOutput = GlobalInstanceHelper.Resolve<IMessageOutput>();
            }

            return true;
        }

        public static bool IsHYSYSLaunched
        {
            get { return _hyApp != null; }
        }

        /// <summary>
        /// Runs the whole conversion for one Sulsim case. The steps are: first-round objects, open
        /// or create the HYSYS case, set up the fluid package, enter the SRU flowsheet, build it,
        /// save, close and release. Each step adds a boolean to conversionResultList. A failing
        /// step jumps straight to the verdict at the label, so the later steps are skipped.
        /// </summary>
        public static CommonHelper.ConversionResult ConvertCaseToHYSYS(ISulsimDataRoot sulsimDataRoot, string hysysCasePath, ConversionType conversionType)
        {
            // Holds one flag per step that was reached. The verdict below looks only at whether it
            // contains true and/or false, not at which step failed.
            var conversionResultList = new List<bool>();

            bool caseConversionResult;
            // Runs or reuses the first round. A first-round failure is recorded but does not stop
            // the HYSYS steps, so the case is still built from whatever objects were produced.
            var hysysDataRoot = GetHYSYSDataRoot(sulsimDataRoot, out caseConversionResult);
            conversionResultList.Add(caseConversionResult);

            bool saveCaseConversionResult = false;

            // Creates, templates or opens the case depending on conversionType. Without a case
            // none of the later steps can run.
            if (!InitializeSimulationCase(conversionType, hysysCasePath))
            {
                conversionResultList.Add(false);
                goto saveHYSYSSimulationCase;
            }

            if (!SetupBasisManager(conversionType))
            {
                conversionResultList.Add(false);
                goto saveHYSYSSimulationCase;
            }

            SRUOp sruOp = null;
            // For Sulsim and HYSYS sources, a new SRUOp sub-flowsheet is added and loaded from its
            // template. The SRU template case already is the SRU flowsheet, so that step is
            // skipped for it.
            if (conversionType != ConversionType.SRUTemplateToHYSYS)
            {
                //先添加一个 SRUOp Sub Flowsheet
                try
                {
                    // The case name becomes the name of the new operation. If the returned object
                    // is not an SRUOp, the cast yields null and LoadTemplate throws, which the
                    // catch records as a failure.
                    sruOp = _hyCase.Flowsheet.Add(sulsimDataRoot.CaseName, "SRUOp") as SRUOp;
                    sruOp.LoadTemplate();
                }
                catch (Exception ex)
                {
                    DataLogger.WriteContentToLogFile("Error while add new sru sub-flowsheet\r\nException: " + ex.Message + "\r\nStack: " + ex.StackTrace, false, clearOldContent: true, needLogTime: true);
                    conversionResultList.Add(false);
                    goto saveHYSYSSimulationCase;
                }
            }

            //然后 进入Sub flowsheet
            try
            {
                // The solver is switched on before entering the SRU environment and switched off
                // right after. The flowsheet is therefore built with solving held off until
                // SaveSimulationCase turns it back on.
                if (conversionType != ConversionType.SRUTemplateToHYSYS)
                {
                    _hyCase.Solver.CanSolve = true;
                    sruOp.EnterSRUEnvironment();
                    _sruFlowsheet = sruOp.OwnedFlowsheet;
                }
                else
                {
                    //没有必要再进去sru op了，因为sru template只有一个flowsheet
                    _sruFlowsheet = _hyCase.Flowsheet;
                }

                _hyCase.Solver.CanSolve = false;
            }
            catch (Exception ex)
            {
                DataLogger.WriteContentToLogFile("Error while enter sru sub-flowsheet\r\nException: " + ex.Message + "\r\nStack: " + ex.StackTrace, false, clearOldContent: true, needLogTime: true);
                conversionResultList.Add(false);
                goto saveHYSYSSimulationCase;
            }

            // Second round: creates the HYSYS application objects in the chosen flowsheet from the
            // cached intermediate data root.
            conversionResultList.Add(BuildUpHYSYSFlowsheet(hysysDataRoot, _sruFlowsheet));

            //save
            saveCaseConversionResult = SaveSimulationCase(conversionType, hysysCasePath);
            // Kept separately as well, because the partial-success verdict requires a successful
            // save.
            conversionResultList.Add(saveCaseConversionResult);

            //关闭文档，以避免现在计算完成后弹出保存提示
            try
            {
                // Pauses two seconds after the save before closing the case.
                System.Threading.Thread.Sleep(TimeSpan.FromSeconds(2));
                _hyCase.Close();
            }
            catch (Exception ex)
            {
                DataLogger.WriteContentToLogFile("Error while close case\r\nException: " + ex.Message + "\r\nStack: " + ex.StackTrace, false, clearOldContent: true, needLogTime: true);
                conversionResultList.Add(false);
                goto saveHYSYSSimulationCase;
            }

            // These releases run only when the close succeeded; a close failure jumps past them to
            // the verdict.
            ResourceCleaner.ReleaseComObjectHelper(ref sruOp, true);
            ResourceCleaner.ReleaseComObjectHelper(ref _sruFlowsheet, true);
            ResourceCleaner.ReleaseComObjectHelper(ref _hyCase, true);

        //纯粹是为了方便goto两个语句之间才有的代码。
        saveHYSYSSimulationCase:
            if (!conversionResultList.Contains(false))
            {
                return CommonHelper.ConversionResult.Success;
            }

            // Worked verdicts: if the list is first round false, basis true, build true, save
            // true, the result is PartialSuccess. If the save was false or never reached, the
            // result is Failed even when earlier steps passed, because saveCaseConversionResult
            // starts as false.
            if (conversionResultList.Contains(true) && saveCaseConversionResult)
            {
                return CommonHelper.ConversionResult.PartialSuccess;
            }
            return CommonHelper.ConversionResult.Failed;
        }

        /// <summary>
        /// Quits HYSYS and releases the COM application. It returns false when HYSYS was never
        /// started or when quitting throws; the error is logged.
        /// </summary>
        public static bool QuitHysys()
        {
            try
            {
                if (_hyApp == null)
                {
                    return false;
                }

                _hyApp.Quit();
                ResourceCleaner.ReleaseComObjectHelper(ref _hyApp, true);
            }
            catch (Exception ex)
            {
                DataLogger.WriteContentToLogFile("Error while QuitHysys\r\nException: " + ex.Message + "\r\nStack: " + ex.StackTrace, false, clearOldContent: true, needLogTime: true);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds a text report for one source path: an STH block for the first round, then an HTA
        /// block for the second round. Each entry is written as name, message and status lines
        /// followed by a blank line.
        /// </summary>
        public static string GetConversionStatusInfo(string sourceFilePath)
        {
            //先转换为HYSYS Object
            var hoConversionResultDic = _conversionResult_SulsimObjectToHYSYSObject.GetConversionResult(sourceFilePath);
            var hiConversionResultDic = _conversionResult_HYSYSObjectToAppInstance.GetConversionResult(sourceFilePath);

            // Both rounds must have stored results for this path. If either store is missing or
            // empty, for example after RemoveConversionResult cleared the second round, the report
            // is an empty string.
            if (hoConversionResultDic == null || hoConversionResultDic.Count == 0 ||
                hiConversionResultDic == null || hiConversionResultDic.Count == 0)
            {
                return string.Empty;
            }

            var outputStringBuilder = new System.Text.StringBuilder();

            outputStringBuilder.Append("*************************STH******************************\r\n");
            foreach (var keyValue in hoConversionResultDic)
            {
                string statusInfo = string.Format("Name: {0}\r\nMessage: {1}\r\nStatus: {2}\r\n\r\n", keyValue.Key, keyValue.Value.ConversionMessage, keyValue.Value.ConversionStatus.ToString());
                outputStringBuilder.Append(statusInfo);
            }
            outputStringBuilder.Append("*********************End of STH***************************\r\n");

            //接着转换为HYSYS Instance
            outputStringBuilder.Append("\r\n");

            outputStringBuilder.Append("*************************HTA******************************\r\n");
            foreach (var keyValue in hiConversionResultDic)
            {
                string statusInfo = string.Format("Name: {0}\r\nMessage: {1}\r\nStatus: {2}\r\n\r\n", keyValue.Key, keyValue.Value.ConversionMessage, keyValue.Value.ConversionStatus.ToString());
                outputStringBuilder.Append(statusInfo);
            }
            outputStringBuilder.Append("*********************End of HTA***************************");

            return outputStringBuilder.ToString();
        }

        /// <summary>
        /// Copies the combined counters of a path into the out parameters. It returns false and
        /// leaves all four at zero if the path has never been converted.
        /// </summary>
        public static bool GetConversionResult(string sourceFilePath, out int successCount, out int warningCount, out int errorCount, out int ignoredCount)
        {
            successCount = warningCount = errorCount = ignoredCount = 0;

            if (_conversionResultItemDic.ContainsKey(sourceFilePath))
            {
                var resultItem = _conversionResultItemDic[sourceFilePath];
                successCount = resultItem.SuccessCount;
                warningCount = resultItem.WarningCount;
                errorCount = resultItem.ErrorCount;
                ignoredCount = resultItem.IgnoredCount;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Clears only the second-round data for a path: the HTA counters and the stored HTA
        /// results. The cached data root, the first-round results and their counters stay, so a
        /// later ConvertCaseToHYSYS with the same path reuses the first round. The combined totals
        /// read by GetConversionResult are recomputed from the per-step counters on the next
        /// OutputMessage call.
        /// </summary>
        public static bool RemoveConversionResult(string sourceFilePath)
        {
            if (!_conversionResultItemDic.ContainsKey(sourceFilePath))
            {
                return false;
            }

            // Returns false without changes for a path that has no counter entry.
            _conversionResultItemDic[sourceFilePath].SuccessCount_HTA = 0;
            _conversionResultItemDic[sourceFilePath].WarningCount_HTA = 0;
            _conversionResultItemDic[sourceFilePath].ErrorCount_HTA = 0;
            _conversionResultItemDic[sourceFilePath].IgnoredCount_HTA = 0;

            _conversionResult_HYSYSObjectToAppInstance.RemoveConversionResults(sourceFilePath);

            return true;
        }
        #endregion

        #region Private Members
        #region Case Operations
        /// <summary>
        /// Sets _hyCase according to the conversion type and activates it. It returns false and
        /// logs the error if HYSYS throws.
        /// </summary>
        private static bool InitializeSimulationCase(ConversionType conType, string hycasePath)
        {
            try
            {
                switch (conType)
                {
                    case ConversionType.SulsimToHYSYS:
                        // Passing Type.Missing leaves both optional COM arguments unset, which
                        // gives a new case with default settings.
                        _hyCase = _hyApp.SimulationCases.Add(Type.Missing, Type.Missing);
                        break;
                    case ConversionType.SRUTemplateToHYSYS:
                        // Creates the case from the named SRU template with the given type
                        // argument instead of a blank case.
                        _hyCase = _hyApp.SimulationCases.Add("sruTemplate.sru", "SRU");
                        break;
                    case ConversionType.HYSYSToHYSYS:
                        // Opens the existing HYSYS case at hycasePath. SaveSimulationCase later
                        // saves it in place.
                        _hyCase = _hyApp.SimulationCases.Open(hycasePath);
                        break;
                }

                // Activates the chosen case in the HYSYS application.
                _hyCase.Activate();
            }
            catch (Exception exception)
            {
                DataLogger.WriteContentToLogFile(string.Format("Error occured while InitializeSimulationCase\r\nMessage: {0}\r\nStack: {1}", exception.Message, exception.StackTrace), false, PermissibleColor.Editor_Text_Default, clearOldContent: true, needLogTime: true);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Lets the solver run, waits up to 15 seconds for it, then saves. New cases are saved with
        /// SaveAs to hycasePath; an opened case is saved in place. On failure it logs the error and
        /// shows an error box on the main window, then returns false.
        /// </summary>
        private static bool SaveSimulationCase(ConversionType conType, string hycasePath)
        {
            try
            {
                DataLogger.WriteContentToLogFile(string.Format(SulsimConverterResources.SulsimConverter_SaveHYSYSSimulationCase, hycasePath), true, PermissibleColor.Editor_Text_Default, clearOldContent: true, needLogTime: false);

                // The solver was held off while the flowsheet was built; enabling it here lets
                // HYSYS solve the finished flowsheet before the save.
                Solver vSolver = _hyCase.Solver;
                vSolver.CanSolve = true;

                double dTimeOut = TimeSpan.FromMilliseconds(15000).TotalMilliseconds; //超时设置为15秒
                // Polls every 200 ms while the solver reports IsSolving, so it makes at most 15000
                // / 200 = 75 polls. After the timeout the case is saved whether or not solving has
                // finished.
                double dTimeSolved = 0;
                var delayTime = TimeSpan.FromMilliseconds(200);

                //Wait for the solver to finish.
                while (vSolver != null && (vSolver.IsSolving && dTimeSolved < dTimeOut))
                {
                    System.Threading.Thread.Sleep(delayTime);
                    dTimeSolved = dTimeSolved + delayTime.TotalMilliseconds;
                }

                // Types other than these three are not saved, and the method still returns true.
                switch (conType)
                {
                    case ConversionType.SulsimToHYSYS:
                    case ConversionType.SRUTemplateToHYSYS:
                        _hyCase.SaveAs(hycasePath);
                        break;
                    case ConversionType.HYSYSToHYSYS:
                        _hyCase.Save();
                        break;
                }
            }
            catch (Exception exception)
            {
                string errorInfo = string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Error_SaveSimulationCase, hycasePath);
                DataLogger.WriteContentToLogFile(errorInfo + "\r\nException: " + exception.Message + "\r\nStack: " + exception.StackTrace, false, clearOldContent: true, needLogTime: true);

                // The main window is resolved from the container. When none is registered, the
                // error is only logged and no message box appears.
                var mainWindow = GlobalInstanceHelper.Resolve<Window>();
                if (mainWindow != null)
                {
                    // Dispatcher.Invoke runs the message box on the window's UI thread and waits
                    // for it to return. The conversion thread therefore stays blocked until the
                    // user closes the box.
                    mainWindow.Dispatcher.Invoke(
                        new Action(() =>
                        {
                            MessageBox.Show(mainWindow, errorInfo, SulsimConverterResources.SulsimConverter_Error, MessageBoxButton.OK,
                                MessageBoxImage.Error);
                        }));
                }

                return false;
            }
            return true;
        }
        #endregion

        #region Basis Manager

        /// <summary>
        /// Opens a basis change on the case's basis manager, sets up a fluid package, makes sure
        /// the sulfur component exists, then ends the basis change. It returns false if the basis
        /// change cannot be ended or anything throws.
        /// </summary>
        private static bool SetupBasisManager(ConversionType conversionType)
        {
            try
            {
                BasisManager vBasisManager = _hyCase.BasisManager;
                // StartBasisChange and EndBasisChange enclose every basis edit below. The new
                // fluid package and components are only committed by the EndBasisChange call.
                vBasisManager.StartBasisChange();
                bool bRunInitialBuild = true;

                Belnelia.HYSYS.FluidPackage vFluidPkg = null;
                // Only an opened HYSYS case can already contain a usable package. New and template
                // cases always get a fresh one.
                if (conversionType == ConversionType.HYSYSToHYSYS)
                { //对于HTS循环中模板HYSYS文件的时候已经存在了fluid package，可以直接提取其中的fluid package直接使用即可。
                    vFluidPkg = GetSRFluidPackage(vBasisManager);
                    if (vFluidPkg != null)
                    {
                        bRunInitialBuild = false;
                    }
                }

                // Runs when no matching package was found, including for an opened case that lacks
                // one. The new package is added with empty name arguments and then given its
                // property package name.
                if (bRunInitialBuild)
                {
                    vFluidPkg = vBasisManager.FluidPackages.Add(@"", @"") as Belnelia.HYSYS.FluidPackage;
                    vFluidPkg.PropertyPackageName = "SRPPkg";
                }

                //不管到底采用了哪种方式设置Fluid Package都需要通过HTA_HYSYSComponentConverter来确保Component存在
                var componentConverter = new HTA_HYSYSComponentConverter(vFluidPkg);
                componentConverter.AddMissingSulfurComponent();

                // When HYSYS says the basis change cannot end, the method reports failure right
                // away.
                if (vBasisManager.CanEndBasisChange)
                {
                    vBasisManager.EndBasisChange();
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exception)
            {
                DataLogger.WriteContentToLogFile(string.Format("Error occured while SetupBasisManager\r\nMessage: {0}\r\nStack: {1}", exception.Message, exception.StackTrace), false, PermissibleColor.Editor_Text_Default, clearOldContent: true, needLogTime: true);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the first fluid package whose property package name exactly matches this string,
        /// or null. OfType skips entries in the collection that are not fluid packages.
        /// </summary>
        private static Belnelia.HYSYS.FluidPackage GetSRFluidPackage(BasisManager hyBM)
        {
            return hyBM.FluidPackages.OfType<Belnelia.HYSYS.FluidPackage>().FirstOrDefault(p => p.PropertyPackageName == "Sulsim (Sulfur Recovery)");
        }
        #endregion

        #region HYSYS Data Root
        //转换的第一轮是Sulsim Objects转化为HYSYS Objects
        private static IHYSYSDataRoot GetHYSYSDataRoot(ISulsimDataRoot sulsimDataRoot, out bool conversionResult)
        {
            //找到已有的 HYSYS Data Root
            IHYSYSDataRoot hysysDataRoot = null;
            // First call for a path: creates and caches the data root and the counter entry, then
            // runs the first round. Later calls return the cached root and the stored first-round
            // result, so the first round runs at most once per path.
            if (!_hysysDataRootDic.ContainsKey(sulsimDataRoot.CaseFilePath))
            {
                hysysDataRoot = new HYSYSDataRoot(sulsimDataRoot.CaseFilePath);
                _hysysDataRootDic.Add(sulsimDataRoot.CaseFilePath, hysysDataRoot);

                var conversionResultItem = new ConversionResultItem();
                // The counter entry has to exist before BuildHYSYSDataRoot runs, because that
                // method and OutputMessage look it up by the same path.
                _conversionResultItemDic.Add(sulsimDataRoot.CaseFilePath, conversionResultItem);

                conversionResultItem.STHConversionResult = BuildHYSYSDataRoot(sulsimDataRoot, hysysDataRoot);
            }
            else
            {
                hysysDataRoot = _hysysDataRootDic[sulsimDataRoot.CaseFilePath];
            }

            // Whether the first round was just built or cached, the flag returned is the one
            // stored when the path was first converted.
            conversionResult = _conversionResultItemDic[sulsimDataRoot.CaseFilePath].STHConversionResult;
            return hysysDataRoot;
        }

        /// <summary>
        /// Fills the data root from the Sulsim case: copies the case identity, converts every
        /// stream, then every unit operation with a converter. Each result is recorded under the
        /// object's name, and it returns true only if every attempted conversion returned Success.
        /// </summary>
        private static bool BuildHYSYSDataRoot(ISulsimDataRoot sulsimDataRoot, IHYSYSDataRoot hysysDataRoot)
        {
            hysysDataRoot.SulsimCaseFilePath = sulsimDataRoot.CaseFilePath;
            hysysDataRoot.SulsimCaseName = sulsimDataRoot.CaseName;
            hysysDataRoot.SulsimCaseVersion = sulsimDataRoot.CaseVersion;

            // Results keyed by object name, handed to the first-round store at the end.
            IDictionary<string, ConversionResult> STHConversionResults = new Dictionary<string, ConversionResult>();

            var conversionResultItem = _conversionResultItemDic[sulsimDataRoot.CaseFilePath];

            // Collects a false for each object that did not reach Success. Statuses
            // SuccessWithWarning, Bypassed and Failed all add one, so a single warning makes the
            // round return false.
            List<bool> conversionHYSYSObjectResult = new List<bool>();

            _messageOutput.OutputMessage($"{SulsimConverterResources.SulsimConverter_StartFirstRoundofConversion} -------------------------------------->",
                                         PermissibleColor.Editor_Text_Default);
            System.Threading.Thread.Sleep(TimeSpan.FromSeconds(1));

            // Streams are converted before unit operations, each with a fresh converter.
            for (int index = 0; index < sulsimDataRoot.SulsimStreams.Count; index++)
            {
                SulsimStream item = sulsimDataRoot.SulsimStreams[index];
                // IsConverted prevents converting the same stream object twice when it is
                // collected more than once. Results are keyed by name, though, so of two distinct
                // stream objects with the same name only the first result is kept, as for unit
                // operations below.
                if (!item.IsConverted)
                {
                    var converter = new STH_StreamConverter();

                    var conversionResult_SulsimObjectsToHYSYSObjects = new ConversionResult_SulsimObjectsToHYSYSObjects();

                    string explanation;
                    try
                    {
                        conversionResult_SulsimObjectsToHYSYSObjects.ConversionStatus =
                                converter.ConvertSulsimObjectToHYSYSObject(item, hysysDataRoot, out explanation);

                        if (conversionResult_SulsimObjectsToHYSYSObjects.ConversionStatus != ConversionStatus.Success)
                        {
                            conversionHYSYSObjectResult.Add(false);
                        }

                    }
                    catch (Exception exception)
                    {
                        string errorMsg = string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Error_ErrorWhileConvertingStream, item.Name);
                        DataLogger.WriteContentToLogFile(errorMsg + "\r\nMessage: " + exception.Message + "\r\nStack trace: " + exception.StackTrace, false, clearOldContent: true, needLogTime: false);

                        // An exception is treated like a Failed status, with the formatted error
                        // text as its message, so the item still gets a result entry and a count.
                        explanation = errorMsg;
                        conversionResult_SulsimObjectsToHYSYSObjects.ConversionStatus = ConversionStatus.Failed;

                        conversionHYSYSObjectResult.Add(false);
                    }

                    conversionResult_SulsimObjectsToHYSYSObjects.ConversionMessage = explanation;

                    //需要确保每一个Object只调用其Convert方法一次，而不管其最终转换成功或失败，
                    //尤其是对于Stream Object，同样的Stream可能会被收集多次（例如Stack外送会是一个Stream同时是Stack的Input和Output，
                    //写成导出的XML的时候会同时存在与Stack的Inlet或者Outlet），而对于Unit Operation对象，则可以确保每一个对象只被收集到一次
                    item.IsConverted = true;
                    if (!STHConversionResults.ContainsKey(item.Name))
                    {
                        STHConversionResults.Add(item.Name, conversionResult_SulsimObjectsToHYSYSObjects);
                    }
                    else
                    {
                        // The duplicate is still counted and printed by OutputMessage below, but
                        // its result is not kept.
                        string logMsg = string.Format(SulsimConverterResources.SulsimConverter_AnItemWithTheSameNameHasAlreadyBeenAdded, item.Name);
                        DataLogger.WriteContentToLogFile(logMsg, true, PermissibleColor.Editor_Red, clearOldContent: true, needLogTime: false);
                    }

                    // Strips one leading line break from the message, updates the STH counters and
                    // prints the line.
                    OutputMessage(item.Name, conversionResult_SulsimObjectsToHYSYSObjects, "\r\n", conversionResultItem, ConvertionStep.STH);

                }
            }

            // Unit operations are picked by their numeric type. A type with no case below leaves
            // converter null; that item gets no result and no count, and its IsConverted flag
            // stays unset.
            for (int index = 0; index < sulsimDataRoot.SulsimUnitOperations.Count; index++)
            {
                var item = sulsimDataRoot.SulsimUnitOperations[index];
                if (!item.IsConverted)
                {
                    ISulsimObjectToHYSYSObjectConverter converter = null;

                    // Several types share one converter, for example 16 and 17, or the two listed
                    // incinerator types. Both integer literals and named constants are compared
                    // against the same type value.
                    switch (item.SulsimUnitOpType)
                    {
                        case 7:
                            converter = new STH_SourceGasInletConverter();
                            break;
                        case EnumUnitOpType.SULSIM_FURNACE_EMPIRICAL:
                        case EnumUnitOpType.SULSIM_FURNACE_THERMODYNAMIC:
                        case EnumUnitOpType.SULSIM_FURNACE_OUTLETKNOWN:
                        case EnumUnitOpType.SULSIM_FURNACE_TWOCHAMBER:
                            converter = new STH_FurnaceConverter();
                            break;
                        case 15:
                            converter = new STH_QuenchSectionConverter();
                            break;
                        case 16:
                            converter = new STH_WasteHeatExchangerConverter();
                            break;
                        case 17:
                            converter = new STH_WasteHeatExchangerConverter();
                            break;
                        case 18:
                            converter = new STH_WHCConverter();
                            break;
                        case 19:
                            converter = new STH_CondenserConverter();
                            break;
                        case 21:
                        case 22:
                        case 23:
                        case 24:
                        case 25:
                            converter = new STH_ReheaterConverter();
                            break;
                        case SulsimUnitOpTypes.SulsimClausCatalyticConverter:
                        case SulsimUnitOpTypes.SulsimSubDewPointConverter:
                        case SulsimUnitOpTypes.SulsimSelectiveOxidationConverter:
                            converter = new STH_ConverterConverter();
                            break;
                        case 31:
                            converter = new STH_PreheaterConverter();
                            break;
                        case 32:
                            converter = new STH_CoolerConverter();
                            break;
                        case 33:
                            converter = new STH_InlineGradientConverter();
                            break;
                        case 35:
                            converter = new STH_CoalescerConverter();
                            break;
                        case 37:
                            converter = new STH_GasRunoffConverter();
                            break;
                        case 38:
                            converter = new STH_BypassOutOfTrainConverter();
                            break;
                        case 39:
                            converter = new STH_AirDemandAnalyser();
                            break;
                        case 41:
                        case 42:
                            converter = new STH_ReducingGasGeneratorConverter();
                            break;
                        case 43:
                            converter = new STH_HydrogenationBedConverter();
                            break;
                        case 44:
                            converter = new STH_QuenchTowerConverter();
                            break;
                        case 46:
                        case 47:
                            converter = new STH_AbsorberConverter();
                            break;
                        case (int)SulsimConvertHelper.SulsimUnitOperationType.ThermalIncinerator:
                        case (int)SulsimConvertHelper.SulsimUnitOperationType.CatalyticIncinerator:
                            converter = new STH_IncineratorConverter();
                            break;
                        case 51:
                            converter = new STH_StackConverter();
                            break;
                        case 52:
                            converter = new STH_BypassDestinationToMixer();
                            break;
                        case 53:
                            converter = new STH_ByPassSourceConverter();
                            break;
                        case 54:
                            converter = new STH_HGSConverter();
                            break;
                        case 55:
                            converter = new STH_TrainSourceConverter();
                            break;
                        case 56:
                            converter = new STH_AcidGasReheaterSourceConverter();
                            break;
                        case 57:
                            converter = new STH_IncineratorPlusStackUnitConverter();
                            break;
                        case 60:
                            converter = new STH_ISUL8Converter();
                            break;
                    }

                    if (converter != null)
                    {
                        var conversionResult_SulsimObjectsToHYSYSObjects = new ConversionResult_SulsimObjectsToHYSYSObjects();

                        string explanation;
                        try
                        {
                            conversionResult_SulsimObjectsToHYSYSObjects.ConversionStatus =
                                converter.ConvertSulsimObjectToHYSYSObject(item, hysysDataRoot, out explanation);

                            if (conversionResult_SulsimObjectsToHYSYSObjects.ConversionStatus != ConversionStatus.Success)
                            {
                                conversionHYSYSObjectResult.Add(false);
                            }

                        }
                        catch (Exception exception)
                        {
                            string errorMsg = string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Error_ErrorWhileConvertingUnitOp, item.Name);
                            DataLogger.WriteContentToLogFile(errorMsg + "\r\nMessage: " + exception.Message + "\r\nStack trace: " + exception.StackTrace, false, clearOldContent: true, needLogTime: false);

                            explanation = errorMsg;
                            conversionResult_SulsimObjectsToHYSYSObjects.ConversionStatus = ConversionStatus.Failed;

                            conversionHYSYSObjectResult.Add(false);
                        }

                        conversionResult_SulsimObjectsToHYSYSObjects.ConversionMessage = explanation;

                        //需要确保每一个Object只调用其Convert方法一次，而不管其最终转换成功或失败，
                        //尤其是对于Stream Object，同样的Stream可能会被收集多次（例如Stack外送会是一个Stream同时是Stack的Input和Output，
                        //写成导出的XML的时候会同时存在与Stack的Inlet或者Outlet），而对于Unit Operation对象，则可以确保每一个对象只被收集到一次
                        item.IsConverted = true;
                        if (!STHConversionResults.ContainsKey(item.Name))
                        {
                            STHConversionResults.Add(item.Name, conversionResult_SulsimObjectsToHYSYSObjects);
                        }
                        else
                        {
                            //有stream数据arlready has been added的首先显示
                            if (!STHConversionResults[item.Name].ConversionMessage.ToLower().StartsWith("stream data"))
                            {
                                // A name already recorded by another unit operation is only
                                // logged, and this result is dropped.
                                string logMsg= string.Format(SulsimConverterResources.SulsimConverter_AnItemWithTheSameNameHasAlreadyBeenAdded, item.Name);
                                DataLogger.WriteContentToLogFile(logMsg, true, PermissibleColor.Editor_Red, clearOldContent: true, needLogTime: false);
                            }
                            else
                            {
                                // When the name was first recorded by a stream, whose message
                                // starts with "stream data", the unit operation is kept under the
                                // name plus "_(UO)". For example, a stream and a unit operation
                                // both named "S1" give keys "S1" and "S1_(UO)".
                                STHConversionResults.Add(item.Name + "_(UO)", conversionResult_SulsimObjectsToHYSYSObjects);
                            }
                        }

                        OutputMessage(item.Name, conversionResult_SulsimObjectsToHYSYSObjects, "\r\n", conversionResultItem, ConvertionStep.STH);
                    }
                }
            }

            //保存起来。
            if (!sulsimDataRoot.IsConverted)
            {
                // Results are stored only on the first conversion of this data root, because the
                // flag set on the next line blocks later stores.
                _conversionResult_SulsimObjectToHYSYSObject.SetConversionResults(sulsimDataRoot.CaseFilePath, STHConversionResults);
            }

            sulsimDataRoot.IsConverted = true;

            if (conversionHYSYSObjectResult.Contains(false))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Removes one leading occurrence of wantRemovedString. For example, "\r\nDone" becomes
        /// "Done", but "\r\n\r\nDone" becomes "\r\nDone".
        /// </summary>
        private static void RemoveUnwantedStringFromBegining(ref string originalString, string wantRemovedString)
        {
            if (originalString.StartsWith(wantRemovedString))
            {
                originalString = originalString.Remove(0, wantRemovedString.Length);
            }
        }
        #endregion

        #region HYSYS SpreadSheet
        //接下来是通过HYSYSObjects来生成对应的HYSYS电子表格对象
        private static bool BuildUpHYSYSFlowsheet(IHYSYSDataRoot hysysDataRoot, Flowsheet sruFlowsheet)
        {
            // Holds a false for each object that did not reach Success; any false makes the method
            // return false.
            var conversionApplicationResult = new List<bool>();

            try
            {
                // Second-round results keyed by object name. They are stored only when the loops
                // finish without an exception escaping them.
                IDictionary<string, ConversionResult> HTAConversionResults = new Dictionary<string, ConversionResult>();

                var conversionResultItem = _conversionResultItemDic[hysysDataRoot.SulsimCaseFilePath];

                _messageOutput.OutputMessage($"{SulsimConverterResources.SulsimConverter_StartSecondRoundofConversion} <--------------------------------------",
                                 PermissibleColor.Editor_Text_Default);
                System.Threading.Thread.Sleep(TimeSpan.FromSeconds(1));

                // Streams are created before unit operations. Each stream gets its own converter
                // bound to the target flowsheet.
                foreach (var item in hysysDataRoot.HYSYSStreams)
                {
                    var conversionResult_HYSYSObjectToAppInstance = new ConversionResult_HYSYSObjectToAppInstance();
                    string hysysStreamConvertMessage;

                    IHYSYSObjectToAppInstance hysysStreamConvertor = new HTA_HYSYSStreamConverter(sruFlowsheet);
                    try
                    {
                        conversionResult_HYSYSObjectToAppInstance.ConversionStatus = hysysStreamConvertor.ConvertHYSYSObjectToAppInstance(item, out hysysStreamConvertMessage);
                        if (conversionResult_HYSYSObjectToAppInstance.ConversionStatus != ConversionStatus.Success)
                        {
                            conversionApplicationResult.Add(false);
                        }
                    }
                    catch (Exception exception)
                    {
                        string errorMsg = string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Error_ErrorWhileConvertingStream, item.Name);
                        DataLogger.WriteContentToLogFile(errorMsg + "\r\nMessage: " + exception.Message + "\r\nStack trace: " + exception.StackTrace, false, clearOldContent: true, needLogTime: false);
                        hysysStreamConvertMessage = errorMsg;
                        conversionResult_HYSYSObjectToAppInstance.ConversionStatus = ConversionStatus.Failed;

                        conversionApplicationResult.Add(false);
                    }

                    conversionResult_HYSYSObjectToAppInstance.ConversionMessage = hysysStreamConvertMessage;
                    // Results are keyed by name, so of two streams with the same name only the
                    // first result is kept.
                    if (!HTAConversionResults.ContainsKey(item.Name))
                    {
                        HTAConversionResults.Add(item.Name, conversionResult_HYSYSObjectToAppInstance);
                    }

                    OutputMessage(item.Name, conversionResult_HYSYSObjectToAppInstance, "\r\n", conversionResultItem, ConvertionStep.HTA);

                }

                foreach (var item in hysysDataRoot.HYSYSUnitOperations)
                {
                    var conversionResult_HYSYSObjectToAppInstance = new ConversionResult_HYSYSObjectToAppInstance();
                    string hysysUOConvertMessage;

                    IHYSYSObjectToAppInstance hysysUOConvertor = null;
                    // The first matching type test wins. An object whose type matches more than
                    // one branch is handled by the earliest one, so reordering these tests can
                    // change which converter runs.
                    if (item is HYSYSReactionFurnaceBase)
                    {
                        hysysUOConvertor = new HTA_HYSYSReactionFurnaceConverter(sruFlowsheet);
                    }
                    else if (item is HYSYSMixerForHotGasBypass)
                    {
                        hysysUOConvertor = new HTA_HYSYSMixerForHotGasBypassConverter(sruFlowsheet);
                    }
                    else if (item is HYSYSValve)
                    {
                        hysysUOConvertor = new HTA_HYSYSValveConverter(sruFlowsheet);
                    }
                    else if (item is HYSYSWasteHeatExchangerBase)
                    {
                        hysysUOConvertor = new HTA_HYSYSWHEConverter(sruFlowsheet);
                    }
                    else if (item is HYSYSAirDemandAnalyzer)
                    {
                        hysysUOConvertor = new HTA_HYSYSADAConverter(sruFlowsheet);
                    }
                    else if (item is HYSYSSaturator)
                    {
                        hysysUOConvertor = new HTA_HYSYSSaturationConverter(sruFlowsheet);
                    }
                    else if (item is HYSYSAmineAbsorber || item is HYSYSRedoxAbsorber)
                    {
                        hysysUOConvertor = new HTA_HYSYSAbsorberConverter(sruFlowsheet);
                    }
                    else if (item is HYSYSCondenser)
                    {
                        hysysUOConvertor = new HTA_HYSYSCondenserConverter(sruFlowsheet);
                    }
                    else if (item is HYSYSMixer)
                    {
                        hysysUOConvertor = new HTA_HYSYSMixerConverter(sruFlowsheet);
                    }
                    else if (item is HYSYSRecycle)
                    {
                        hysysUOConvertor = new HTA_HYSYSRecycleConverter(sruFlowsheet);
                    }
                    else if (item is HYSYSConverterBase)
                    {
                        hysysUOConvertor = new HTA_HYSYSConverterConverter(sruFlowsheet);
                    }
                    else if (item is HYSYSHydrogenationBed)
                    {
                        hysysUOConvertor = new HTA_HYSYSHydrogenationBedConverter(sruFlowsheet);
                    }
                    else if (item is HYSYSHeater)
                    {
                        hysysUOConvertor = new HTA_HYSYSHeaterConverter(sruFlowsheet);
                    }
                    else if (item is HYSYSCooler)
                    {
                        hysysUOConvertor = new HTA_HYSYSCoolerConverter(sruFlowsheet);
                    }
                    else if (item is HYSYSHeaterOrCooler)
                    {
                        hysysUOConvertor = new HTA_HYSYSHeaterOrCoolerConverter(sruFlowsheet);
                    }
                    else if (item is HYSYSCatalyticIncinerator || item is HYSYSThermalIncinerator)
                    {
                        hysysUOConvertor = new HTA_HYSYSIncineratorConverter(sruFlowsheet);
                    }
                    else if (item is HYSYSQuenchTower)
                    {
                        hysysUOConvertor = new HTA_HYSYSQuenchTowerConverter(sruFlowsheet);
                    }
                    else if (item is HYSYSQuenchSection)
                    {
                        hysysUOConvertor = new HTA_HYSYSQuenchSectionConverter(sruFlowsheet);
                    }
                    else if (item is HYSYSCoalescer)
                    {
                        hysysUOConvertor = new HTA_HYSYSCoalescerConverter(sruFlowsheet);
                    }
                    else if (item is HYSYSFiredReheater)
                    {
                        hysysUOConvertor = new HTA_HYSYSReheatersConverter(sruFlowsheet);
                    }
                    else if (item is HYSYSTee)
                    {
                        hysysUOConvertor = new HTA_HYSYSTeeConverter(sruFlowsheet);
                    }
                    else if (item is HYSYSAdjust)
                    {
                        hysysUOConvertor = new HTA_HYSYSAdjustConverter(sruFlowsheet);
                    }
                    else if (item is HYSYSHeatExchanger)
                    {
                        hysysUOConvertor = new HTA_HYSYSHeatExangerConverter(sruFlowsheet);
                    }
                    else if (item is HYSYSReducingGasGenerator)
                    {
                        hysysUOConvertor = new HTA_HYSYSReducingGasGeneratorConverter(sruFlowsheet);
                    }
                    else
                    {
                        // Object types not listed above are skipped: no result is stored, nothing
                        // is counted and nothing is printed.
                        continue;
                    }

                    if (hysysUOConvertor != null)
                    {
                        try
                        {
                            conversionResult_HYSYSObjectToAppInstance.ConversionStatus = hysysUOConvertor.ConvertHYSYSObjectToAppInstance(item, out hysysUOConvertMessage);
                            if (conversionResult_HYSYSObjectToAppInstance.ConversionStatus != ConversionStatus.Success)
                            {
                                conversionApplicationResult.Add(false);
                            }
                        }
                        catch (Exception exception)
                        {
                            string errorMsg = string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Error_ErrorWhileConvertingUnitOp, item.Name);
                            DataLogger.WriteContentToLogFile(errorMsg + "\r\nMessage: " + exception.Message + "\r\nStack trace: " + exception.StackTrace, false, clearOldContent: true, needLogTime: false);
                            hysysUOConvertMessage = errorMsg;
                            conversionResult_HYSYSObjectToAppInstance.ConversionStatus = ConversionStatus.Failed;

                            conversionApplicationResult.Add(false);
                        }

                        conversionResult_HYSYSObjectToAppInstance.ConversionMessage = hysysUOConvertMessage;
                        // Unlike a dropped duplicate in the first round, a dropped duplicate here
                        // still goes through OutputMessage below, so the counters can exceed the
                        // number of stored results.
                        if (HTAConversionResults.ContainsKey(item.Name))
                        {
                            if (HTAConversionResults[item.Name].ConversionMessage.ToLower().StartsWith("stream data"))
                            {
                                HTAConversionResults.Add(item.Name + "_(UO)", conversionResult_HYSYSObjectToAppInstance);
                            }

                            //有相同的名字，如果不是stream data(就是UO对象)，就不记录了。（不可能有相同名字的两个UO存在的）
                        }
                        else
                        {
                            HTAConversionResults.Add(item.Name, conversionResult_HYSYSObjectToAppInstance);
                        }

                        OutputMessage(item.Name, conversionResult_HYSYSObjectToAppInstance, "\r\n", conversionResultItem, ConvertionStep.HTA);
                    }
                }

                //保存起来。
                _conversionResult_HYSYSObjectToAppInstance.SetConversionResults(hysysDataRoot.SulsimCaseFilePath, HTAConversionResults);

                //重置setting数量
                NameGenerator.ResetNameGenerator();

            }
            catch (Exception exception)
            {
                // An exception outside the per-item handlers, such as a missing counter entry for
                // the path, aborts the round. No HTA results are stored for it.
                DataLogger.WriteContentToLogFile("Error while BuildUpHYSYSFlowsheet\r\nException: " + exception.Message + "\r\nStack: " + exception.StackTrace, false, clearOldContent: true, needLogTime: true);

                return false;
            }

            if (conversionApplicationResult.Contains(false))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Prints one result line and keeps the counters current. It trims the message, picks a
        /// colour and the matching STH or HTA counter from the status, then recomputes the four
        /// combined totals from the per-step counters.
        /// </summary>
        private static void OutputMessage(string objectName, ConversionResult conversionResult, string stringWantToRemove, ConversionResultItem conversionResultItem, ConvertionStep convertionStep)
        {
            // Passed by ref, so the stored result object itself ends up holding the trimmed
            // message, and the report built later shows the same text.
            RemoveUnwantedStringFromBegining(ref conversionResult.ConversionMessage, stringWantToRemove);

            PermissibleColor highlightColor;

            // Bypassed counts as ignored, and SuccessWithWarning counts as a warning with the same
            // grey colour. Any other status only sets the default colour and changes no counter.
            if (convertionStep == ConvertionStep.STH)
            {
                switch (conversionResult.ConversionStatus)
                {
                    case ConversionStatus.Success:
                        highlightColor = PermissibleColor.Editor_Green;
                        conversionResultItem.SuccessCount_STH++;
                        break;
                    case ConversionStatus.Bypassed:
                        highlightColor = PermissibleColor.Editor_LightGray;
                        conversionResultItem.IgnoredCount_STH++;
                        break;
                    case ConversionStatus.SuccessWithWarning:
                        highlightColor = PermissibleColor.Editor_LightGray;
                        conversionResultItem.WarningCount_STH++;
                        break;
                    case ConversionStatus.Failed:
                        highlightColor = PermissibleColor.Editor_Red;
                        conversionResultItem.ErrorCount_STH++;
                        break;
                    default:
                        highlightColor = PermissibleColor.Editor_Text_Default;
                        break;
                }
            }
            else if (convertionStep == ConvertionStep.HTA)
            {
                switch (conversionResult.ConversionStatus)
                {
                    case ConversionStatus.Success:
                        highlightColor = PermissibleColor.Editor_Green;
                        conversionResultItem.SuccessCount_HTA++;
                        break;
                    case ConversionStatus.Bypassed:
                        highlightColor = PermissibleColor.Editor_LightGray;
                        conversionResultItem.IgnoredCount_HTA++;
                        break;
                    case ConversionStatus.SuccessWithWarning:
                        highlightColor = PermissibleColor.Editor_LightGray;
                        conversionResultItem.WarningCount_HTA++;
                        break;
                    case ConversionStatus.Failed:
                        highlightColor = PermissibleColor.Editor_Red;
                        conversionResultItem.ErrorCount_HTA++;
                        break;
                    default:
                        highlightColor = PermissibleColor.Editor_Text_Default;
                        break;
                }
            }
            else
            {
                highlightColor = PermissibleColor.Editor_Text_Default;
            }

            // Totals are rebuilt from scratch each time instead of incremented. For example, 3 STH
            // successes and 2 HTA successes give SuccessCount 5.
            conversionResultItem.SuccessCount = conversionResultItem.SuccessCount_STH + conversionResultItem.SuccessCount_HTA;
            conversionResultItem.IgnoredCount = conversionResultItem.IgnoredCount_STH + conversionResultItem.IgnoredCount_HTA;
            conversionResultItem.WarningCount = conversionResultItem.WarningCount_STH + conversionResultItem.WarningCount_HTA;
            conversionResultItem.ErrorCount = conversionResultItem.ErrorCount_STH + conversionResultItem.ErrorCount_HTA;

            // Writes name, status and trimmed message to the message sink in the chosen colour.
            _messageOutput.OutputMessage($"{SulsimConverterResources.SulsimConverter_Name}: {objectName}, {SulsimConverterResources.SulsimConverter_Status}: {conversionResult.ConversionStatus}, {SulsimConverterResources.SulsimConverter_Message}: {conversionResult.ConversionMessage}", highlightColor);

        }

        /// <summary>
        /// For each Sulsim unit operation of type 18, removes the HYSYS streams named like its
        /// first inlet and first outlet from the data root's stream list.
        /// </summary>
        private static void RemoveRedundantStreams(IHYSYSDataRoot hysysDataRoot, ISulsimDataRoot sulsimDataRoot)
        {
            var hysysStreams = hysysDataRoot.HYSYSStreams;
            //目前处理HTS，需要把正常的CW Inlet和Outlet的两个StreamObject给排除掉！
            var sulsimUOForHTSCW = sulsimDataRoot.SulsimUnitOperations.Where(p => p.SulsimUnitOpType == 18).ToList();

            // Each matched unit operation is indexed at Inlets[0] and Outlets[0], so it must have
            // at least one inlet and one outlet.
            foreach (var sulsimUOForHTSCWItem in sulsimUOForHTSCW)
            {
                // Only the first stream with a matching name is found and removed for each side;
                // names that match no stream are left alone.
                var relatedHYSYSStreamInletToRemove = hysysStreams.FirstOrDefault(p => p.Name == sulsimUOForHTSCWItem.Inlets[0].Name);
                var relatedHYSYSStreamOutletToRemove = hysysStreams.FirstOrDefault(p => p.Name == sulsimUOForHTSCWItem.Outlets[0].Name);

                if (relatedHYSYSStreamInletToRemove != null)
                {
                    hysysStreams.Remove(relatedHYSYSStreamInletToRemove);
                }

                if (relatedHYSYSStreamOutletToRemove != null)
                {
                    hysysStreams.Remove(relatedHYSYSStreamOutletToRemove);
                }

            }
        }
        #endregion
        #endregion
    }
}
