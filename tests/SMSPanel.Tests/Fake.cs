using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace SMSPanel.Tests
{
    /// <summary>
    /// The handlers of a Fake&lt;T&gt;, by method name: On(("GetByID", a => box), ...).
    /// </summary>
    internal static class Fake
    {
        public static Dictionary<string, Func<object[], object>> On(params (string Name, Func<object[], object> Handler)[] handlers)
        {
            return handlers.ToDictionary(h => h.Name, h => h.Handler);
        }
    }

    /// <summary>
    /// Test stand-in for a repository interface: each method named in the handlers answers through
    /// its handler, which gets the call's arguments and may set out arguments in place; any other
    /// method throws NotSupportedException.
    /// </summary>
    internal sealed class Fake<T> : RealProxy where T : class
    {
        private readonly IDictionary<string, Func<object[], object>> _handlers;

        private Fake(IDictionary<string, Func<object[], object>> handlers) : base(typeof(T))
        {
            _handlers = handlers;
        }

        public static T With(IDictionary<string, Func<object[], object>> handlers)
        {
            return (T)new Fake<T>(handlers).GetTransparentProxy();
        }

        public override IMessage Invoke(IMessage message)
        {
            var call = (IMethodCallMessage)message;
            if (!_handlers.TryGetValue(call.MethodName, out var handler))
                return new ReturnMessage(new NotSupportedException(typeof(T).Name + "." + call.MethodName), call);

            var args = (object[])call.Args.Clone();
            var result = handler(args);
            return new ReturnMessage(result, args, args.Length, call.LogicalCallContext, call);
        }
    }
}
