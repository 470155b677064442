using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Belnelia.HYSYS;
using CommonHelper;
using HYSYSStandIn;
using Xunit;

namespace HYSYSConverterHelper.Tests.Support
{
    /// <summary>
    /// One ConvertCaseToHYSYS call as a host program makes it, on a newly started stand-in, and what
    /// it built and reported.
    /// </summary>
    internal sealed class Conversion
    {
        private Conversion()
        {
        }

        public Application Application { get; private set; }

        /// <summary>
        /// The result, when the call returned before the save step.
        /// </summary>
        public CommonHelper.ConversionResult? Result { get; private set; }

        /// <summary>
        /// The exception of the save step: Mono has no WPF, so the method that saves cannot be loaded.
        /// </summary>
        public TypeLoadException SaveStepException { get; private set; }

        public RecordingMessageOutput Output { get; private set; }

        /// <summary>
        /// The case the conversion made or opened (the simulator's active document).
        /// </summary>
        public SimulationCase Case { get; private set; }

        /// <summary>
        /// The SRU sub-flowsheet operation of the case's main flowsheet, if there is one.
        /// </summary>
        public _IOperation SruOp { get; private set; }

        /// <summary>
        /// The flowsheet both rounds built into: the SRU sub-flowsheet, else the case's main flowsheet.
        /// </summary>
        public Flowsheet Flowsheet { get; private set; }

        public IDictionary<string, Outcome> Sth { get; private set; }

        public IDictionary<string, Outcome> Hta { get; private set; }

        /// <param name="prepare">What the running simulator holds before the call, e.g. an open case.</param>
        public static Conversion Run(SulsimCase sulsimCase, ConversionType conversionType = ConversionType.SulsimToHYSYS, string hysysCasePath = null,
                                     Action<Application> prepare = null)
        {
            var conversion = new Conversion { Output = new RecordingMessageOutput() };
            GlobalInstanceHelper.Register<IMessageOutput>(conversion.Output);
            conversion.Application = Simulator.Attach();
            prepare?.Invoke(conversion.Application);
            try
            {
                conversion.Result = HYSYSObjectConverterManager.ConvertCaseToHYSYS(sulsimCase.Root, hysysCasePath ?? sulsimCase.Root.CaseFilePath + ".hsc", conversionType);
            }
            catch (TypeLoadException exception)
            {
                conversion.SaveStepException = exception;
            }

            conversion.Case = conversion.Application.ActiveDocument;
            if (conversion.Case != null)
            {
                conversion.SruOp = Operations(conversion.Case.Flowsheet).FirstOrDefault(o => Simulator.KindOf(o) == "SRUOp");
                conversion.Flowsheet = conversion.SruOp != null ? (Flowsheet)Simulator.Get(conversion.SruOp, "OwnedFlowsheet") : conversion.Case.Flowsheet;
            }

            string statusInfo = HYSYSObjectConverterManager.GetConversionStatusInfo(sulsimCase.Root.CaseFilePath);
            conversion.Sth = Outcome.Parse(statusInfo, "STH");
            conversion.Hta = Outcome.Parse(statusInfo, "HTA");
            return conversion;
        }

        public static IEnumerable<_IOperation> Operations(Flowsheet flowsheet)
        {
            return flowsheet[Type.Missing].Cast<_IOperation>();
        }

        /// <summary>
        /// The operation of that name (ignoring case) in the flowsheet built into.
        /// </summary>
        public _IOperation Operation(string name)
        {
            var operation = Operations(Flowsheet).FirstOrDefault(o => string.Equals(o.name, name, StringComparison.OrdinalIgnoreCase));
            Assert.True(operation != null, "No operation " + name);
            return operation;
        }

        public ProcessStream Stream(string name)
        {
            var stream = Flowsheet.MaterialStreams.Cast<ProcessStream>().FirstOrDefault(s => string.Equals(s.name, name, StringComparison.OrdinalIgnoreCase));
            Assert.True(stream != null, "No stream " + name);
            return stream;
        }

        /// <summary>
        /// What the code set on a property of a stand-in object.
        /// </summary>
        public static object Get(object automationObject, string property)
        {
            return Simulator.Get(automationObject, property);
        }

        /// <summary>
        /// The value of a variable property, in the simulator's internal units (°C, kPa); -32767 when empty.
        /// </summary>
        public static double Value(object automationObject, string variable)
        {
            return ((RealVariable)Simulator.Get(automationObject, variable)).Value;
        }

        /// <summary>
        /// The interface a stand-in object acts as, e.g. "SRURF".
        /// </summary>
        public static string Kind(object automationObject)
        {
            return Simulator.KindOf(automationObject);
        }

        /// <summary>
        /// The name of the stream a stream property holds, or null.
        /// </summary>
        public static string StreamName(object automationObject, string property)
        {
            return (Simulator.Get(automationObject, property) as ProcessStream)?.name;
        }
    }

    /// <summary>
    /// One object's entry of GetConversionStatusInfo.
    /// </summary>
    internal sealed class Outcome
    {
        public string Message { get; private set; }

        public ConversionStatus Status { get; private set; }

        public static IDictionary<string, Outcome> Parse(string statusInfo, string section)
        {
            var outcomes = new Dictionary<string, Outcome>();
            var part = Regex.Match(statusInfo, @"\*+" + section + @"\*+\r\n(.*?)\*+End of " + section, RegexOptions.Singleline);
            foreach (Match entry in Regex.Matches(part.Groups[1].Value, @"Name: (.*?)\r\nMessage: (.*?)\r\nStatus: (\w+)\r\n", RegexOptions.Singleline))
            {
                outcomes[entry.Groups[1].Value] = new Outcome
                {
                    Message = entry.Groups[2].Value,
                    Status = (ConversionStatus)Enum.Parse(typeof(ConversionStatus), entry.Groups[3].Value)
                };
            }

            return outcomes;
        }

        public override string ToString()
        {
            return Status + ": " + Message;
        }
    }

    /// <summary>
    /// The host's message output, kept for the test to read.
    /// </summary>
    internal sealed class RecordingMessageOutput : IMessageOutput
    {
        public List<string> Messages { get; } = new List<string>();

        public void OutputMessage(string message, PermissibleColor color)
        {
            Messages.Add(color + " " + message);
        }
    }
}
