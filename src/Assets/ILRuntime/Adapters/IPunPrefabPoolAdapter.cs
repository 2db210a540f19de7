/*
 * Lets hot-fix code supply PUN's prefab pool: CreateCLRInstance wraps an interpreted
 * IPunPrefabPool implementation in an Adapter. The Adapter's Instantiate and Destroy forward to
 * the interpreted methods of those names, so CLR code asking the pool for a GameObject gets what
 * the hot-fix code makes.
 */
using System;
using ILRuntime.CLR.Method;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using Photon.Pun;
using UnityEngine;
using AppDomain = ILRuntime.Runtime.Enviorment.AppDomain;

namespace ILRuntimeAdapter
{
    public class IPunPrefabPoolAdapter : CrossBindingAdaptor
    {
        public override Type BaseCLRType
        {
            get
            {
                return typeof(IPunPrefabPool);
            }
        }

        public override Type AdaptorType
        {
            get
            {
                return typeof(Adapter);
            }
        }

        public override object CreateCLRInstance(AppDomain appdomain, ILTypeInstance instance)
        {
            return new Adapter(appdomain, instance);
        }

        public class Adapter : IPunPrefabPool, CrossBindingAdaptorType
        {
            ILTypeInstance instance;
            ILRuntime.Runtime.Enviorment.AppDomain appdomain;
            bool isInvokingToString;
            /// <summary>
            /// Unlike the method info below, a function info carries the return type as its last
            /// type argument: three parameters in, a GameObject out.
            /// </summary>
            CrossBindingFunctionInfo<string, Vector3, Quaternion, GameObject> mInstantiate_0 = new CrossBindingFunctionInfo<string, Vector3, Quaternion, GameObject>("Instantiate");
            CrossBindingMethodInfo<GameObject> mDestroy_1 = new CrossBindingMethodInfo<GameObject>("Destroy");

            public Adapter()
            {

            }

            public Adapter(AppDomain appdomain, ILTypeInstance instance)
            {
                this.appdomain = appdomain;
                this.instance = instance;
            }

            public ILTypeInstance ILInstance { get { return instance; } }

            /// <summary>
            /// Passes prefabId, position and rotation in that order and returns whatever GameObject
            /// the interpreted Instantiate returns.
            /// </summary>
            public GameObject Instantiate(string prefabId, Vector3 position, Quaternion rotation)
            {
                return mInstantiate_0.Invoke(this.instance, prefabId, position, rotation);
            }

            /// <summary>
            /// Hands the object to the interpreted Destroy; what happens to it then is up to the
            /// hot-fix code.
            /// </summary>
            public void Destroy(GameObject gameObject)
            {
                mDestroy_1.Invoke(this.instance, gameObject);
            }

            /// <summary>
            /// The interpreted ToString runs only once at a time and only when it is interpreted or
            /// not found; otherwise the full type name is returned.
            /// </summary>
            public override string ToString()
            {
                IMethod m = appdomain.ObjectType.GetMethod("ToString", 0);
                m = instance.Type.GetVirtualMethod(m);
                if (m == null || m is ILMethod)
                {
                    if (!isInvokingToString)
                    {
                        isInvokingToString = true;
                        string res = instance.ToString();
                        isInvokingToString = false;
                        return res;
                    }
                    else
                        return instance.Type.FullName;
                }
                else
                    return instance.Type.FullName;
            }
        }
    }
}
