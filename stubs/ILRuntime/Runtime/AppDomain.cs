// Stand-in for ILRuntime 2.0's ILRuntime.Runtime.Enviorment.AppDomain and its redirection delegates. A hot-fix
// assembly is loaded from its bytes by .NET's own loader (one AssemblyLoadContext per AppDomain; no IL interpreter);
// its types are listed in LoadedTypes, instantiated and invoked by reflection. Adaptors, value-type binders and the
// CLR redirections and field accessors of the generated bindings are recorded (a null member is ignored, the first
// registration wins); a CLR method that has a redirection is run through it, on a small interpreter stack.
//
// Test entries (no interpreter runs hot-fix IL here, so a test plays the hot-fix code's part):
//   domain.GetMethod(methodBase)                  the IMethod of any CLR or hot-fix method (a generic one made with its
//                                                 type arguments), to hand to Invoke
//   domain.IsRedirected(member)                   whether a CLR method has a registered redirection, or a field a binding
//   domain.LoadField(field, target)               a hot-fix ldfld / ldsfld (static: target null) of a CLR field, and
//   domain.StoreField(field, target, value)       stfld / stsfld: through the field's registered binding, else its getter
//                                                 or setter, else reflection; a hot-fix delegate stored goes through the
//                                                 registered convertor of the field's delegate type
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;
using ILRuntime.CLR.Method;
using ILRuntime.CLR.TypeSystem;
using ILRuntime.CLR.Utils;
using ILRuntime.Mono.Cecil.Cil;
using ILRuntime.Reflection;
using ILRuntime.Runtime.Debugger;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;

namespace ILRuntime.Runtime.Enviorment
{
    public unsafe delegate StackObject* CLRRedirectionDelegate(ILIntepreter intp, StackObject* esp, IList<object> mStack, CLRMethod method, bool isNewObj);
    public delegate object CLRFieldGetterDelegate(ref object target);
    public delegate void CLRFieldSetterDelegate(ref object target, object value);
    public unsafe delegate StackObject* CLRFieldBindingDelegate(ref object target, ILIntepreter __intp, StackObject* __esp, IList<object> __mStack);

    public class AppDomain
    {
        readonly HotFixLoadContext context = new HotFixLoadContext();
        readonly Dictionary<Type, IType> types = new Dictionary<Type, IType>();
        readonly List<IType> typeList = new List<IType>();
        readonly Dictionary<MethodBase, IMethod> methods = new Dictionary<MethodBase, IMethod>();
        readonly Dictionary<MethodBase, CLRRedirectionDelegate> redirections = new Dictionary<MethodBase, CLRRedirectionDelegate>();
        readonly Dictionary<FieldInfo, CLRFieldGetterDelegate> fieldGetters = new Dictionary<FieldInfo, CLRFieldGetterDelegate>();
        readonly Dictionary<FieldInfo, CLRFieldSetterDelegate> fieldSetters = new Dictionary<FieldInfo, CLRFieldSetterDelegate>();
        readonly Dictionary<FieldInfo, (CLRFieldBindingDelegate, CLRFieldBindingDelegate)> fieldBindings = new Dictionary<FieldInfo, (CLRFieldBindingDelegate, CLRFieldBindingDelegate)>();
        readonly Dictionary<Type, CrossBindingAdaptor> adaptors = new Dictionary<Type, CrossBindingAdaptor>();
        readonly Dictionary<Type, ValueTypeBinder> valueTypeBinders = new Dictionary<Type, ValueTypeBinder>();

        public AppDomain(int defaultJITFlags = 0)
        {
            DelegateManager = new DelegateManager();
            DebugService = new DebugService();
        }

        // Hot-fix types (ILType) and the CLR types met so far (CLRType), by full name.
        public Dictionary<string, IType> LoadedTypes { get; } = new Dictionary<string, IType>();
        public DelegateManager DelegateManager { get; }
        public DebugService DebugService { get; }
        public IType ObjectType { get { return GetType(typeof(object)); } }

        // Loads a hot-fix assembly; its symbols are read only when a symbol reader is given. Types whose base types are
        // in a hot-fix assembly not loaded yet are listed once that one is loaded too.
        public void LoadAssembly(Stream stream, Stream symbol, ISymbolReaderProvider symbolReader)
        {
            context.LoadFromStream(stream, symbolReader != null ? symbol : null);
            foreach (var assembly in context.Assemblies)
            {
                Type[] loaded;
                try { loaded = assembly.GetTypes(); }
                catch (ReflectionTypeLoadException e) { loaded = e.Types; }
                foreach (var t in loaded) if (t != null) GetType(t);
            }
        }

        internal bool IsHotFix(Type t) { return AssemblyLoadContext.GetLoadContext(t.Assembly) == context; }

        public IType GetType(Type t)
        {
            if (t == null) return null;
            if (types.TryGetValue(t, out var it)) return it;
            it = IsHotFix(t) ? new ILType(t, this) : (IType)new CLRType(t, this);
            types[t] = it;
            typeList.Add(it);
            LoadedTypes[t.FullName ?? t.Name] = it;
            return it;
        }

        // A type by the number it got when first met.
        public IType GetType(int hash) { return hash >= 0 && hash < typeList.Count ? typeList[hash] : null; }

        public IMethod GetMethod(MethodBase m)
        {
            if (!methods.TryGetValue(m, out var im))
                methods[m] = im = IsHotFix(m.DeclaringType) ? new ILMethod(m) : (IMethod)new CLRMethod(m, this);
            return im;
        }

        internal static MethodBase MethodOf(IMethod m) { return m is ILMethod il ? il.method : ((CLRMethod)m).method; }

        public void RegisterCrossBindingAdaptor(CrossBindingAdaptor adaptor)
        {
            if (adaptor.BaseCLRType != null) adaptors.TryAdd(adaptor.BaseCLRType, adaptor);
            foreach (var t in adaptor.BaseCLRTypes ?? Type.EmptyTypes) adaptors.TryAdd(t, adaptor);
        }

        // The adaptor instance for the nearest CLR base class or interface of the instance's type that has an adaptor.
        internal object CreateCLRInstance(ILTypeInstance instance)
        {
            var type = instance.Type.TypeForCLR;
            for (var t = type.BaseType; t != null; t = t.BaseType)
                if (adaptors.TryGetValue(t, out var a)) return a.CreateCLRInstance(this, instance);
            foreach (var t in type.GetInterfaces())
                if (adaptors.TryGetValue(t, out var a)) return a.CreateCLRInstance(this, instance);
            return null;
        }

        public void RegisterValueTypeBinder(Type t, ValueTypeBinder binder) { valueTypeBinders.TryAdd(t, binder); }

        public void RegisterCLRMethodRedirection(MethodBase mi, CLRRedirectionDelegate func)
        {
            if (mi != null) redirections.TryAdd(mi, func);
        }

        public void RegisterCLRFieldGetter(FieldInfo f, CLRFieldGetterDelegate getter)
        {
            if (f != null) fieldGetters.TryAdd(f, getter);
        }

        public void RegisterCLRFieldSetter(FieldInfo f, CLRFieldSetterDelegate setter)
        {
            if (f != null) fieldSetters.TryAdd(f, setter);
        }

        public void RegisterCLRFieldBinding(FieldInfo f, CLRFieldBindingDelegate copyToStack, CLRFieldBindingDelegate assignFromStack)
        {
            if (f != null) fieldBindings.TryAdd(f, (copyToStack, assignFromStack));
        }

        internal CLRFieldSetterDelegate FieldSetter(FieldInfo f) { return fieldSetters.TryGetValue(f, out var s) ? s : null; }

        public bool IsRedirected(MemberInfo m)
        {
            return m is FieldInfo f ? fieldBindings.ContainsKey(f) : m is MethodBase mb && Redirection(mb) != null;
        }

        public unsafe object LoadField(FieldInfo f, object target)
        {
            target = f.IsStatic ? null : f.DeclaringType.CheckCLRTypes(target);
            if (fieldBindings.TryGetValue(f, out var binding))
            {
                var mStack = new List<object>();
                var slot = new StackObject[1];
                fixed (StackObject* p = slot)
                    return f.FieldType.CheckCLRTypes(StackObject.ToObject(binding.Item1(ref target, new ILIntepreter(this, mStack), p, mStack) - 1, this, mStack));
            }
            return fieldGetters.TryGetValue(f, out var getter) ? getter(ref target) : f.GetValue(target);
        }

        public unsafe void StoreField(FieldInfo f, object target, object value)
        {
            target = f.IsStatic ? null : f.DeclaringType.CheckCLRTypes(target);
            value = Argument(f.FieldType, value);
            if (fieldBindings.TryGetValue(f, out var binding))
            {
                var mStack = new List<object>();
                var slot = new StackObject[1];
                fixed (StackObject* p = slot)
                {
                    ILIntepreter.PushObject(p, mStack, value);
                    binding.Item2(ref target, new ILIntepreter(this, mStack), p, mStack);
                }
            }
            else if (fieldSetters.TryGetValue(f, out var setter)) setter(ref target, value);
            else f.SetValue(target, value);
        }

        // Runs a method of a loaded type by name, matching the number of arguments.
        public object Invoke(string type, string method, object instance, params object[] p)
        {
            return Invoke(LoadedTypes[type].GetMethod(method, p?.Length ?? 0), instance, p);
        }

        // Runs m on instance (an ILTypeInstance, an adaptor or a CLR object); ref/out arguments are written back into p.
        public object Invoke(IMethod m, object instance, params object[] p)
        {
            var mb = MethodOf(m);
            var ps = mb.GetParameters();
            var args = new object[ps.Length];
            for (int i = 0; i < ps.Length; i++)
                args[i] = Argument(ps[i].ParameterType, p != null && i < p.Length ? p[i] : null);
            object result;
            if (m is CLRMethod clr && Redirection(mb) is CLRRedirectionDelegate redirect)
                result = RunRedirection(redirect, clr, mb, instance, args);
            else if (mb is ConstructorInfo ctor && instance == null)
                result = ctor.Invoke(BindingFlags.DoNotWrapExceptions, null, args, null);
            else
            {
                var target = mb.IsStatic ? null : mb.DeclaringType.CheckCLRTypes(instance);
                result = mb.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
            for (int i = 0; i < ps.Length && p != null && i < p.Length; i++)
                if (ps[i].ParameterType.IsByRef) p[i] = args[i];
            return result;
        }

        object Argument(Type pt, object a)
        {
            if (pt.IsByRef) pt = pt.GetElementType();
            if (a is Delegate d && !pt.IsInstanceOfType(d) && typeof(Delegate).IsAssignableFrom(pt))
                return DelegateManager.Convert(d, pt);
            return pt.CheckCLRTypes(a);
        }

        CLRRedirectionDelegate Redirection(MethodBase mb)
        {
            if (redirections.TryGetValue(mb, out var r)) return r;
            if (mb is MethodInfo mi && mi.IsGenericMethod && redirections.TryGetValue(mi.GetGenericMethodDefinition(), out r)) return r;
            return null;
        }

        // Pushes this and the arguments as the interpreter would, runs the redirection and reads its result off the stack.
        // A by-ref argument points at a slot below the arguments, read back afterwards.
        unsafe object RunRedirection(CLRRedirectionDelegate redirect, CLRMethod m, MethodBase mb, object instance, object[] args)
        {
            var ps = mb.GetParameters();
            var mStack = new List<object>();
            var slots = new StackObject[2 * ps.Length + 2];
            fixed (StackObject* b = slots)
            {
                StackObject* bottom = b + ps.Length, esp = bottom;
                if (!mb.IsStatic && !(mb is ConstructorInfo)) esp = ILIntepreter.PushObject(esp, mStack, instance);
                for (int i = 0; i < ps.Length; i++)
                {
                    if (!ps[i].ParameterType.IsByRef)
                    {
                        esp = ILIntepreter.PushObject(esp, mStack, args[i]);
                        continue;
                    }
                    var et = ps[i].ParameterType.GetElementType();
                    if (et.IsPrimitive || et.IsEnum) ILIntepreter.PushObject(b + i, mStack, args[i] ?? Activator.CreateInstance(et));
                    else
                    {
                        b[i].ObjectType = ObjectTypes.Object;
                        b[i].Value = mStack.Count;
                        mStack.Add(args[i]);
                    }
                    esp->ObjectType = ObjectTypes.StackObjectReference;
                    *(StackObject**)&esp->Value = b + i;
                    esp++;
                }
                var ret = redirect(new ILIntepreter(this, mStack), esp, mStack, m, mb is ConstructorInfo);
                for (int i = 0; i < ps.Length; i++)
                    if (ps[i].ParameterType.IsByRef)
                        args[i] = ps[i].ParameterType.CheckCLRTypes(StackObject.ToObject(b + i, this, mStack));
                if (ret <= bottom) return null;
                var type = mb is MethodInfo mi ? mi.ReturnType : mb.DeclaringType;
                return type.CheckCLRTypes(StackObject.ToObject(ret - 1, this, mStack));
            }
        }
    }

}

namespace ILRuntime.Reflection
{
    // Resolves the references between loaded hot-fix assemblies; everything else comes from the default context.
    class HotFixLoadContext : AssemblyLoadContext
    {
        protected override Assembly Load(AssemblyName name)
        {
            foreach (var a in Assemblies)
                if (a.GetName().Name == name.Name) return a;
            return null;
        }
    }
}
