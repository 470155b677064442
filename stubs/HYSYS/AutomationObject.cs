// A plain stand-in of the simulator's running automation server, for running this library without it.
// It computes nothing: it records what the code sets and gives it back. This file holds its one generic
// automation object; its behaviour comes from the called member's name and declared return type.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Belnelia.HYSYS;

namespace HYSYSStandIn
{
    /// <summary>
    /// One automation object of the stand-in. It acts as exactly one interface of the simulator
    /// (<see cref="Kind"/>), keeps a property bag, and, as a collection, an ordered list of items.
    /// </summary>
    internal sealed class AutomationObject : RealProxy, IRemotingTypeInfo
    {
        /// <summary>
        /// The value of a variable that holds nothing.
        /// </summary>
        private const double EmptyValue = -32767;

        private static readonly Assembly Library = typeof(Flowsheet).Assembly;

        /// <summary>
        /// Type strings whose interface has another name; every other type string names its interface.
        /// </summary>
        private static readonly Dictionary<string, string> OperationKinds = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "MixerOpObject", "MixerOp" },
            { "HeaterOpObject", "HeaterOp" },
            { "CoolerOpObject", "CoolerOp" },
            { "AdjustObject", "AdjustOp" },
            { "ValveOpObject", "Valve" },
            { "HeatExOp", "HeatExchanger" },
            { "SATURATOROP", "SaturatorOp" },
            { "SRUSinglePassWHE", "SRUWasteHeatExchanger" },
            { "SRURFSingleChamber", "SRURF" },
            { "SRURFTwoChamber", "SRURF" }
        };

        /// <summary>
        /// The components that the code's sulfur package ("SRPPkg") brings and that
        /// HTA_HYSYSComponentConverter does not add itself, spelled as HYSYSObjectMappingHelper spells them.
        /// </summary>
        private static readonly string[] SulfurComponents =
        {
            "S1_Vapor", "S2_Vapor", "S3_Vapor", "S4_Vapor", "S5_Vapor", "S6_Vapor", "S7_Vapor", "S8_Vapor", "S_Liquid",
            "Nitrogen", "Oxygen", "H2O", "H2S", "SO2", "CO2", "COS", "CS2", "Hydrogen", "CO"
        };

        private readonly Dictionary<string, object> _bag = new Dictionary<string, object>();
        private readonly List<object> _items = new List<object>();

        private AutomationObject(Type kind, AutomationObject parent, string role = null) : base(typeof(MarshalByRefObject))
        {
            Kind = kind;
            Role = role;
            Parent = parent;
            Application = parent == null ? this : parent.Application;
            Case = Is<SimulationCase>() ? this : parent?.Case;
        }

        /// <summary>
        /// The interface this object acts as.
        /// </summary>
        public Type Kind { get; }

        /// <summary>
        /// The name of the property whose getter created this object, if one did.
        /// </summary>
        private string Role { get; }

        /// <summary>
        /// The object whose getter or Add created this one.
        /// </summary>
        private AutomationObject Parent { get; }

        private AutomationObject Application { get; }

        /// <summary>
        /// The case this object belongs to (itself for a case).
        /// </summary>
        private AutomationObject Case { get; }

        /// <summary>
        /// Of a case: the fluid package added last.
        /// </summary>
        private object Package { get; set; }

        /// <summary>
        /// Of a case: the full path it was opened from or saved as.
        /// </summary>
        private string FilePath { get; set; }

        /// <summary>
        /// Creates an object acting as <paramref name="kind"/> and returns the reference the code holds.
        /// </summary>
        public static object Create(Type kind, AutomationObject parent, string role = null)
        {
            return new AutomationObject(kind, parent, role).GetTransparentProxy();
        }

        /// <summary>
        /// The stand-in object behind a reference, or null for anything else.
        /// </summary>
        public static AutomationObject Of(object reference)
        {
            return reference != null && RemotingServices.IsTransparentProxy(reference)
                ? RemotingServices.GetRealProxy(reference) as AutomationObject
                : null;
        }

        string IRemotingTypeInfo.TypeName
        {
            get { return Kind.FullName; }
            set { }
        }

        bool IRemotingTypeInfo.CanCastTo(Type fromType, object o)
        {
            return fromType.IsAssignableFrom(Kind)
                || (fromType == typeof(BackDoor) && (Is<Flowsheet>() || Is<ProcessStream>()));
        }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            try
            {
                object result = Answer(call.MethodName, call.Args, ((MethodInfo)call.MethodBase).ReturnType);
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
            catch (Exception exception)
            {
                return new ReturnMessage(exception, call);
            }
        }

        /// <summary>
        /// What a property getter named <paramref name="propertyName"/> gives, read from outside.
        /// </summary>
        public object Read(string propertyName)
        {
            var property = new[] { Kind }.Concat(Kind.GetInterfaces())
                .SelectMany(t => t.GetProperties())
                .FirstOrDefault(p => p.Name == propertyName && p.GetIndexParameters().Length == 0);
            if (property != null)
            {
                return Get(propertyName, property.PropertyType);
            }

            object value;
            _bag.TryGetValue(propertyName, out value);
            return value;
        }

        private bool Is<T>()
        {
            return typeof(T).IsAssignableFrom(Kind);
        }

        private object Answer(string member, object[] args, Type returnType)
        {
            switch (member)
            {
                case "Equals":
                    return ReferenceEquals(args[0], GetTransparentProxy());
                case "GetHashCode":
                    return RuntimeHelpers.GetHashCode(this);
                case "ToString":
                    return Kind.Name;
                case "GetEnumerator":
                    return _items.ToArray().GetEnumerator();
            }

            if (member.StartsWith("get_"))
            {
                return args.Length == 0 ? Get(member.Substring(4), returnType) : Index(member.Substring(4), args[0]);
            }

            if (member.StartsWith("set_") && args.Length == 1)
            {
                Set(member.Substring(4), args[0]);
                return null;
            }

            return Call(member, args);
        }

        private object Get(string name, Type type)
        {
            if (Is<RealVariable>() && name == "CanModify")
            {
                return true;
            }

            if (Is<RealFlexVariable>() && name == "CanModify")
            {
                return Enumerable.Repeat(true, 200).ToArray();
            }

            // A hydrogenation bed's or an incinerator's breakthrough: one value per sulfur-package
            // component, as last set through BreakthroughCompositions, else zero.
            if (name == "BreakthroughComponentNames")
            {
                return SulfurComponents.ToArray();
            }

            if (name == "BreakthroughCompositionsValue")
            {
                object values;
                return Of(Get("BreakthroughCompositions", typeof(RealFlexVariable)))._bag.TryGetValue("Values", out values)
                    ? ((double[])values).ToArray()
                    : new double[SulfurComponents.Length];
            }

            if (Is<BasisManager>() && name == "CanEndBasisChange")
            {
                return true;
            }

            if (Is<Components>() && name == "Names")
            {
                return _items.Cast<string>().ToArray();
            }

            if (Is<_ICollection>() && name == "Count")
            {
                return _items.Count;
            }

            if (Is<Flowsheet>())
            {
                switch (name)
                {
                    case "Application":
                        return Application.GetTransparentProxy();
                    case "UnitOperations":
                        name = "Operations";
                        break;
                    case "Streams":
                        name = "MaterialStreams";
                        break;
                    case "FluidPackage":
                        return _bag.ContainsKey(name) ? _bag[name] : Case?.Package;
                }
            }

            if (Is<ProcessStream>() && name == "FluidPackage")
            {
                return Case?.Package;
            }

            object value;
            if (_bag.TryGetValue(name, out value))
            {
                return value;
            }

            if (Is<RealVariable>() && name == "Value")
            {
                return EmptyValue;
            }

            if (IsOwnedChild(type))
            {
                value = Create(type, this, name);
                _bag[name] = value;
                return value;
            }

            return type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
        }

        /// <summary>
        /// Objects that belong to their owner and exist as soon as it does: variables, collections,
        /// and a case's (or an SRU operation's) flowsheet, basis manager and solver. Streams and
        /// operations held by a property are only what the code set.
        /// </summary>
        private static bool IsOwnedChild(Type type)
        {
            return typeof(RealVariable).IsAssignableFrom(type)
                || typeof(RealFlexVariable).IsAssignableFrom(type)
                || typeof(InternalRealVariable).IsAssignableFrom(type)
                || typeof(_ICollection).IsAssignableFrom(type)
                || typeof(Flowsheet).IsAssignableFrom(type)
                || typeof(BasisManager).IsAssignableFrom(type)
                || typeof(Solver).IsAssignableFrom(type);
        }

        private void Set(string name, object value)
        {
            _bag[name] = value;

            if (Is<FluidPackage>() && name == "PropertyPackageName" && value as string == "SRPPkg")
            {
                var components = Of(Get("Components", typeof(Components)));
                components._items.AddRange(SulfurComponents.Where(c => !components._items.Contains(c)));
            }
        }

        /// <summary>
        /// An indexer: a flowsheet's operations, a moniker of BackDoor, a component's index, or an item.
        /// </summary>
        private object Index(string name, object key)
        {
            if (Is<Flowsheet>() && name == "Operations")
            {
                return Get("Operations", typeof(Operations));
            }

            if (name == "BackDoorVariable")
            {
                return BackDoorVariable(Convert.ToString(key));
            }

            if (Is<Components>())
            {
                int index = _items.IndexOf(Convert.ToString(key));
                if (index < 0)
                {
                    throw new ArgumentException("No component " + key);
                }

                return index;
            }

            return _items[Convert.ToInt32(key)];
        }

        /// <summary>
        /// The variable behind a moniker, one per moniker: an internal variable of a flowsheet, or a
        /// real variable of a stream.
        /// </summary>
        private object BackDoorVariable(string moniker)
        {
            object wrapper;
            if (!_bag.TryGetValue(moniker, out wrapper))
            {
                wrapper = Create(typeof(InternalVariableWrapper), this);
                var wrapperObject = Of(wrapper);
                wrapperObject._bag["Variable"] = Create(Is<Flowsheet>() ? typeof(InternalRealVariable) : typeof(RealVariable), wrapperObject);
                _bag[moniker] = wrapper;
            }

            return wrapper;
        }

        private object Call(string member, object[] args)
        {
            switch (member)
            {
                case "Add":
                    return Add(args);
                case "Open":
                    return Open((string)args[0]);
                case "SetValue":
                    _bag["Value"] = ToInternalUnits(Convert.ToDouble(args[0]), args[1] as string, IsTemperatureDifference);
                    return null;
                case "Erase":
                    _bag.Remove("Value");
                    return null;
                case "SetValues":
                    _bag["Values"] = args[0];
                    return null;
            }

            // Any other call is recorded with its arguments.
            _bag[member] = args;

            if (Is<SimulationCase>())
            {
                switch (member)
                {
                    case "Activate":
                        Application._bag["ActiveDocument"] = GetTransparentProxy();
                        break;
                    case "SaveAs":
                        FilePath = Path.GetFullPath((string)args[0]);
                        break;
                    case "Close":
                        Parent._items.Remove(GetTransparentProxy());
                        object active;
                        if (Application._bag.TryGetValue("ActiveDocument", out active) && Of(active) == this)
                        {
                            Application._bag.Remove("ActiveDocument");
                        }

                        break;
                }
            }

            return null;
        }

        /// <summary>
        /// A variable named for a delta, a depression or a margin holds a temperature difference, which
        /// is the same in K and in °C.
        /// </summary>
        private bool IsTemperatureDifference
        {
            get { return Role != null && new[] { "Delta", "Depression", "Margin" }.Any(Role.Contains); }
        }

        /// <summary>
        /// °C from K (a difference as given) and kPa from atm; any other unit, or none, as given.
        /// </summary>
        private static double ToInternalUnits(double value, string unit, bool isDifference)
        {
            switch (unit)
            {
                case "K":
                    return isDifference ? value : value - 273.15;
                case "atm":
                    return value * 101.325;
                default:
                    return value;
            }
        }

        private object Add(object[] args)
        {
            _bag["Add"] = args;

            if (Is<Flowsheet>())
            {
                return Of(Get("Operations", typeof(Operations))).Add(args);
            }

            if (Is<Operations>())
            {
                return AddOperation(Convert.ToString(args[0]), Convert.ToString(args[1]));
            }

            if (Is<Streams>())
            {
                string name = Convert.ToString(args[0]);
                var stream = _items.FirstOrDefault(s => string.Equals((string)Of(s)._bag["name"], name, StringComparison.OrdinalIgnoreCase));
                return stream ?? AddItem(typeof(ProcessStream), name);
            }

            if (Is<ProcessStreams>())
            {
                _items.Add(args[0]);
                return null;
            }

            if (Is<HeatExchangerSpecifications>())
            {
                AddItem(typeof(HeatExchangerSpecification), Convert.ToString(args[0]));
                return null;
            }

            if (Is<Components>())
            {
                string name = Convert.ToString(args[0]);
                if (!_items.Contains(name))
                {
                    _items.Add(name);
                }

                return null;
            }

            if (Is<FluidPackages>())
            {
                var package = AddItem(typeof(FluidPackage), null);
                Case.Package = package;
                return package;
            }

            if (Is<SimulationCases>())
            {
                return AddItem(typeof(SimulationCase), null);
            }

            return null;
        }

        /// <summary>
        /// Adds an operation of the interface that the type string picks; an unknown type string throws.
        /// </summary>
        private object AddOperation(string name, string type)
        {
            string kindName;
            if (!OperationKinds.TryGetValue(type, out kindName))
            {
                kindName = type;
            }

            var kind = Library.GetType("Belnelia.HYSYS." + kindName, false, true);
            if (kind == null || !kind.IsInterface || !typeof(_IOperation).IsAssignableFrom(kind))
            {
                throw new ArgumentException("Unknown operation type: " + type);
            }

            return AddItem(kind, name);
        }

        private object AddItem(Type kind, string name)
        {
            var item = Create(kind, this);
            if (name != null)
            {
                Of(item)._bag["name"] = name;
            }

            _items.Add(item);
            return item;
        }

        /// <summary>
        /// The case open under the path, else a new empty case for an existing file.
        /// </summary>
        private object Open(string path)
        {
            string fullPath = Path.GetFullPath(path);
            var open = _items.FirstOrDefault(c => Of(c).FilePath == fullPath);
            if (open != null)
            {
                return open;
            }

            if (!File.Exists(fullPath))
            {
                throw new FileNotFoundException("No case file " + fullPath, fullPath);
            }

            var opened = AddItem(typeof(SimulationCase), null);
            Of(opened).FilePath = fullPath;
            return opened;
        }
    }
}
