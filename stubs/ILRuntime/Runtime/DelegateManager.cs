// Stand-in for ILRuntime 2.0's ILRuntime.Runtime.Enviorment.DelegateManager. Hot-fix lambdas are real delegates here;
// the registered Action/Func shapes and convertors turn one passed to Invoke into the delegate type a parameter needs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ILRuntime.Runtime.Enviorment
{
    public class DelegateManager
    {
        readonly List<Type> delegates = new List<Type>();
        readonly Dictionary<Type, Func<Delegate, Delegate>> convertors = new Dictionary<Type, Func<Delegate, Delegate>>();

        public void RegisterMethodDelegate<T1>() { Add(typeof(Action<T1>)); }
        public void RegisterMethodDelegate<T1, T2>() { Add(typeof(Action<T1, T2>)); }
        public void RegisterFunctionDelegate<TResult>() { Add(typeof(Func<TResult>)); }
        public void RegisterFunctionDelegate<T1, TResult>() { Add(typeof(Func<T1, TResult>)); }
        public void RegisterFunctionDelegate<T1, T2, TResult>() { Add(typeof(Func<T1, T2, TResult>)); }

        void Add(Type t) { if (!delegates.Contains(t)) delegates.Add(t); }

        public void RegisterDelegateConvertor<T>(Func<Delegate, Delegate> action) { convertors.TryAdd(typeof(T), action); }

        // d as a delegate of type to: through the convertor registered for to, after bringing d to the registered
        // Action/Func of the same signature (Action itself needs no registration).
        internal Delegate Convert(Delegate d, Type to)
        {
            if (!convertors.TryGetValue(to, out var convertor))
                throw new KeyNotFoundException("No delegate convertor registered for " + to);
            var sig = d.GetType().GetMethod("Invoke");
            var ps = sig.GetParameters().Select(p => p.ParameterType).ToArray();
            var shape = ps.Length == 0 && sig.ReturnType == typeof(void) ? typeof(Action)
                : delegates.FirstOrDefault(t => Matches(t.GetMethod("Invoke"), sig.ReturnType, ps));
            if (shape == null) throw new KeyNotFoundException("No method or function delegate registered for " + d.GetType());
            return convertor(shape == d.GetType() ? d : Delegate.CreateDelegate(shape, d, "Invoke"));
        }

        static bool Matches(System.Reflection.MethodInfo invoke, Type ret, Type[] ps)
        {
            return invoke.ReturnType == ret && invoke.GetParameters().Select(p => p.ParameterType).SequenceEqual(ps);
        }
    }
}
