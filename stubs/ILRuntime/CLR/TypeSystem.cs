// Stand-in for ILRuntime 2.0's ILRuntime.CLR.TypeSystem: IType, ILType (a type of a loaded hot-fix assembly) and
// CLRType (any other type). Methods and fields are found by reflection on the real type.
using System;
using System.Reflection;
using ILRuntime.CLR.Method;
using ILRuntime.Runtime.Intepreter;
using AppDomain = ILRuntime.Runtime.Enviorment.AppDomain;

namespace ILRuntime.CLR.TypeSystem
{
    /// <summary>
    /// Only four members of ILRuntime's IType are declared here, while the real interface also has
    /// method lookups by parameter types, field lookups and type flags.
    /// </summary>
    public interface IType
    {
        IMethod GetMethod(string name, int paramCount, bool declaredOnly = false);
        IMethod GetVirtualMethod(IMethod method);
        string FullName { get; }
        Type TypeForCLR { get; }
    }

    static class Lookup
    {
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        internal static IMethod GetMethod(AppDomain domain, Type t, string name, int paramCount, bool declaredOnly)
        {
            var flags = declaredOnly ? All | BindingFlags.DeclaredOnly : All;
            var candidates = name == ".ctor" ? (MethodBase[])t.GetConstructors(flags & ~BindingFlags.Static) : t.GetMethods(flags);
            foreach (var m in candidates)
                if (m.Name == name && m.GetParameters().Length == paramCount) return domain.GetMethod(m);
            return null;
        }

        // The implementation of method that an instance of t runs: its override in t, or method itself.
        internal static IMethod GetVirtualMethod(AppDomain domain, Type t, IMethod method)
        {
            var mb = AppDomain.MethodOf(method);
            var ps = Array.ConvertAll(mb.GetParameters(), p => p.ParameterType);
            var m = t.GetMethod(mb.Name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, ps, null);
            return m == null ? method : domain.GetMethod(m);
        }
    }

    public class ILType : IType
    {
        internal readonly AppDomain domain;
        ILTypeStaticInstance staticInstance;

        internal ILType(Type type, AppDomain domain)
        {
            TypeForCLR = type;
            this.domain = domain;
        }

        public Type TypeForCLR { get; }
        public string FullName { get { return TypeForCLR.FullName; } }

        // Static fields, set by index.
        public ILTypeStaticInstance StaticInstance { get { return staticInstance ??= new ILTypeStaticInstance(this); } }

        public IMethod GetMethod(string name, int paramCount, bool declaredOnly = false) { return Lookup.GetMethod(domain, TypeForCLR, name, paramCount, declaredOnly); }
        public IMethod GetVirtualMethod(IMethod method) { return Lookup.GetVirtualMethod(domain, TypeForCLR, method); }

        // A new instance with its cross-binding adaptor; the default constructor runs on it unless told not to.
        public ILTypeInstance Instantiate(bool callDefaultConstructor = true)
        {
            var ins = new ILTypeInstance(this);
            var ctor = TypeForCLR.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (callDefaultConstructor && ins.Instance != null && ctor != null)
                ctor.Invoke(ins.Instance, BindingFlags.DoNotWrapExceptions, null, null, null);
            return ins;
        }
    }

    public class CLRType : IType
    {
        readonly AppDomain domain;
        FieldInfo[] fields, staticFields;

        internal CLRType(Type type, AppDomain domain)
        {
            TypeForCLR = type;
            this.domain = domain;
        }

        public Type TypeForCLR { get; }
        public string FullName { get { return TypeForCLR.FullName; } }

        public IMethod GetMethod(string name, int paramCount, bool declaredOnly = false) { return Lookup.GetMethod(domain, TypeForCLR, name, paramCount, declaredOnly); }
        public IMethod GetVirtualMethod(IMethod method) { return Lookup.GetVirtualMethod(domain, TypeForCLR, method); }

        // Sets instance field number hash (reflection order) on target, through its registered setter unless directSet.
        public void SetFieldValue(int hash, ref object target, object value, bool directSet = false)
        {
            fields ??= TypeForCLR.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            var f = fields[hash];
            var setter = directSet ? null : domain.FieldSetter(f);
            if (setter != null) setter(ref target, value);
            else f.SetValue(target, value);
        }

        public void SetStaticFieldValue(int hash, object value)
        {
            staticFields ??= TypeForCLR.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
            staticFields[hash].SetValue(null, value);
        }
    }
}
