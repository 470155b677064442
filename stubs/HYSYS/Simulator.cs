// A plain stand-in of the simulator's running automation server, for running this library without it.
// It computes nothing. This file starts it in place of COM activation, and lets callers that inspect what
// was built (tests) read it back.
using System.Reflection;
using CommonHelper;
using HYSYSConverterHelper;

namespace HYSYSStandIn
{
    /// <summary>
    /// Starts the stand-in and reads what the code set on its objects.
    /// </summary>
    public static class Simulator
    {
        /// <summary>
        /// Creates a new stand-in application and hands it to the manager, as COM activation and a
        /// successful <see cref="HYSYSObjectConverterManager.InitializeHysysApplication"/> would: the
        /// manager's application, and its message output from the registered <see cref="IMessageOutput"/>.
        /// </summary>
        public static Belnelia.HYSYS.Application Attach()
        {
            var application = (Belnelia.HYSYS.Application)AutomationObject.Create(typeof(Belnelia.HYSYS.Application), null);

            var manager = typeof(HYSYSObjectConverterManager);
            const BindingFlags privateStatic = BindingFlags.NonPublic | BindingFlags.Static;
            manager.GetField("_hyApp", privateStatic).SetValue(null, application);
            manager.GetField("_messageOutput", privateStatic).SetValue(null, GlobalInstanceHelper.Resolve<IMessageOutput>());

            return application;
        }

        /// <summary>
        /// The value recorded under <paramref name="propertyName"/> (for a method, the arguments of its
        /// last call), or the variable or collection its getter would create.
        /// </summary>
        public static object Get(object automationObject, string propertyName)
        {
            return AutomationObject.Of(automationObject).Read(propertyName);
        }

        /// <summary>
        /// The name of the interface the object acts as, e.g. "SRURF".
        /// </summary>
        public static string KindOf(object automationObject)
        {
            return AutomationObject.Of(automationObject).Kind.Name;
        }
    }
}
