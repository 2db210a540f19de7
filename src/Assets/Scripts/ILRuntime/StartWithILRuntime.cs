/*
 * Loads hot-update assemblies from asset bytes into an ILRuntime AppDomain and starts the sub-game
 * code inside it. Awake creates the domain and publishes this component through the static
 * Instance. The first OnGameCheck loads SubGameController.bytes and AllCommon.bytes and registers
 * adaptors, value-type binders, delegates and CLR redirections. It then calls the interpreted
 * ComponentAdd.AddSubController with this GameObject and SubGameSceneController.Init with the game
 * code. Later OnGameCheck calls only invoke ShowGames. The redirected generic AddComponent and
 * GetComponent let interpreted code attach and find interpreted components through
 * MonoBehaviourAdapter.Adaptor.
 */
using System;
using UnityEngine;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using libx;
using ILRuntime.Reflection;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.CLR.Method;
using ILRuntime.Runtime.Stack;
using ILRuntime.CLR.TypeSystem;
using AllCommon.Scripts.Event;
using AppDomain = ILRuntime.Runtime.Enviorment.AppDomain;

public class StartWithILRuntime : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so Instance is null until this component has woken, and a later Awake on
    /// another copy replaces it.
    /// </summary>
    static StartWithILRuntime instance;
    /// <summary>
    /// Becomes true only after both assemblies are loaded and Init has returned; if anything before
    /// that throws, the next OnGameCheck repeats the whole load.
    /// </summary>
    bool hasInit;
    /// <summary>
    /// fs is reassigned for each assembly handed to LoadAssembly; p is only set by LoadDll, for the
    /// symbol stream.
    /// </summary>
    MemoryStream fs, p;
    public AppDomain appdomain;

    public static StartWithILRuntime Instance => instance;


    void Awake()
    {
        instance = this;
        // The domain is created here rather than lazily, so OnGameCheck, LoadDll and Invoke called
        // after this component wakes all share one domain.
        this.appdomain = new AppDomain(0);
    }

    /// <summary>
    /// The first call performs the full load and initialisation; every later call reuses the loaded
    /// domain and just shows games for the new code.
    /// </summary>
    public void OnGameCheck(int gameTypeCode)
    {
        if (!hasInit)
        {
            Debug.Log("StartGame!!!");
            // The assembly is shipped as the raw bytes of a TextAsset and read back into a
            // MemoryStream for the interpreter.
            TextAsset textAsset = Assets.LoadAsset("SubGameController.bytes", typeof(TextAsset));
            byte[] dll = textAsset.bytes;
            fs = new MemoryStream(dll);
            try
            {
                // No symbol stream or reader is passed, so this load carries no debug information,
                // unlike LoadDll.
                appdomain.LoadAssembly(fs, null, null);
            }
            catch (Exception e)
            {
                // A failed load is only logged with the game code and message, and execution
                // continues to the next assembly; a later lookup of a type from that assembly will
                // then fail.
                Debug.LogError(string.Format("加载热更DLL失败，OnGameCheck appdomain.LoadAssembly SubGameController gameTypeCode:{0},{1}",gameTypeCode, e.Message));
            }

            TextAsset textAsset2 = Assets.LoadAsset("AllCommon.bytes", typeof(TextAsset));
            byte[] dll2 = textAsset2.bytes;
            fs = new MemoryStream(dll2);

            try
            {
                appdomain.LoadAssembly(fs, null, null);
            }
            catch (Exception e)
            {
                Debug.LogError(string.Format("加载热更DLL失败，OnGameCheck appdomain.LoadAssembly AllCommon gameTypeCode:{0},{1}", gameTypeCode, e.Message));
            }

            

            // Adaptors, binders and delegate converters must be registered before any interpreted
            // code runs, so this comes before OnHotFixLoaded.
            InitializeILRuntime();

            OnHotFixLoaded(gameTypeCode);

            // Set last so a failure during the first start leaves the component able to retry.
            hasInit = true;
        }
        else
        {
            // A fresh SubGameSceneController instance is created on every call, so no instance
            // state carries over between calls through this path. When the type is not
            // interpreted, obj is null, which only fits a static method.
            var type = appdomain.LoadedTypes["SubGameController.Scripts.SubGameSceneController"];
            var obj = (type as ILType)?.Instantiate();
            var method = type.GetMethod("ShowGames", 1);
            appdomain.Invoke(method, obj, gameTypeCode);
        }
    }

    /// <summary>
    /// Cross-binding adaptors let interpreted classes derive from or implement these CLR types,
    /// such as MonoBehaviour and the Photon callback interfaces. The value-type binders let
    /// Vector3, Quaternion and Vector2 be handled by the interpreter without boxing.
    /// </summary>
    private void InitializeILRuntime()
    {
        this.appdomain.RegisterCrossBindingAdaptor(new MonoBehaviourAdapter());
        this.appdomain.RegisterCrossBindingAdaptor(new CoroutineAdapter());
        this.appdomain.RegisterCrossBindingAdaptor(new ILRuntime.Peripheral.LFixedAdapter());
        this.appdomain.RegisterCrossBindingAdaptor(new ILRuntimeAdapter.IPhotonInstantiateViewAdapter());
        this.appdomain.RegisterCrossBindingAdaptor(new ILRuntimeAdapter.MonoBehaviourPunCallbacksAdapter());
        this.appdomain.RegisterCrossBindingAdaptor(new ILRuntimeAdapter.MonoBehaviourPunAdapter());
        this.appdomain.RegisterCrossBindingAdaptor(new ILRuntimeAdapter.IConnectionCallbacksAdapter());
        this.appdomain.RegisterCrossBindingAdaptor(new ILRuntimeAdapter.IMatchmakingCallbacksAdapter());
        this.appdomain.RegisterCrossBindingAdaptor(new ILRuntimeAdapter.IInRoomCallbacksAdapter());
        this.appdomain.RegisterCrossBindingAdaptor(new ILRuntimeAdapter.ILobbyCallbacksAdapter());
        this.appdomain.RegisterCrossBindingAdaptor(new ILRuntimeAdapter.IWebRpcCallbackAdapter());
        this.appdomain.RegisterCrossBindingAdaptor(new ILRuntimeAdapter.IErrorInfoCallbackAdapter());
        this.appdomain.RegisterCrossBindingAdaptor(new ILRuntimeAdapter.IPunInstantiateMagicCallbackAdapter());

        this.appdomain.RegisterCrossBindingAdaptor(new ILRuntimeAdapter.IPunPrefabPoolAdapter());


        this.appdomain.RegisterCrossBindingAdaptor(new ILRuntimeAdapter.NotifierAdapter());
        this.appdomain.RegisterCrossBindingAdaptor(new ILRuntimeAdapter.MemoryStreamAdapter());
        this.appdomain.RegisterCrossBindingAdaptor(new StateMachineBehaviourAdapter());
        this.appdomain.RegisterCrossBindingAdaptor(new IComparerDoubleAdapter());
        this.appdomain.RegisterValueTypeBinder(typeof(Vector3), new Vector3Binder());
        this.appdomain.RegisterValueTypeBinder(typeof(Quaternion), new QuaternionBinder());
        this.appdomain.RegisterValueTypeBinder(typeof(Vector2), new Vector2Binder());

        // Lets LitJson map interpreted types when serialising and deserialising.
        LitJson.JsonMapper.RegisterILRuntimeCLRRedirection(appdomain);

        RegistDelegate();
    }

    //加载初始化类
    private void OnHotFixLoaded(int gameTypeCode)
    {
        // Redirections are installed here, before the first Invoke, so the AddSubController call
        // already goes through the redirected AddComponent and GetComponent.
        SetupCLRRedirection();

        // AddSubController receives this GameObject, so components it adds live on the object that
        // hosts the domain.
        var addType = this.appdomain.LoadedTypes["SubGameController.Scripts.ComponentAdd"];
        var addobj = (addType as ILType)?.Instantiate();
        var addMethod = addType.GetMethod("AddSubController", 1);
        appdomain.Invoke(addMethod, addobj, this.gameObject);

        var type = this.appdomain.LoadedTypes["SubGameController.Scripts.SubGameSceneController"];
        var obj = (type as ILType)?.Instantiate();
        // The integer passed to GetMethod is the parameter count, so this finds the one-argument
        // Init that receives gameTypeCode.
        var method = type.GetMethod("Init", 1);
        appdomain.Invoke(method, obj, gameTypeCode);
    }

    /// <summary>
    /// Two kinds of registration work in pairs. RegisterMethodDelegate and RegisterFunctionDelegate
    /// let an interpreted method become an Action or Func with those parameter types, and each
    /// RegisterDelegateConvertor turns such an Action or Func into a concrete delegate type. A
    /// convertor only works if its Action or Func signature is registered too; for example,
    /// RoomListUpdateDelegate casts to Action&lt;List&lt;RoomInfo&gt;&gt;, registered just before
    /// it.
    /// </summary>
    private void RegistDelegate()
    {
        appdomain.DelegateManager.RegisterMethodDelegate<EventArguments>();
        // Converts an interpreted Action<EventArguments>, registered on the line above, into the
        // project's Eventhandler delegate.
        appdomain.DelegateManager.RegisterDelegateConvertor<Eventhandler>((action) =>
        {
            return new Eventhandler((eventArguments) =>
            {
                ((Action<EventArguments>)action)(eventArguments);
            });
        });

        // The parameterless Photon delegates here and below cast to plain Action and need no
        // separate method registration.
        appdomain.DelegateManager.RegisterDelegateConvertor<AllCommon.Scripts.Photon.PhotonManagerMain.ConnectedToMasterDelegate>((action) =>
        {
            return new AllCommon.Scripts.Photon.PhotonManagerMain.ConnectedToMasterDelegate(() =>
            {
                ((Action)action)();
            });
        });

        appdomain.DelegateManager.RegisterDelegateConvertor<AllCommon.Scripts.Photon.PhotonManagerMain.JoinedLobbyDelegate>((action) =>
        {
            return new AllCommon.Scripts.Photon.PhotonManagerMain.JoinedLobbyDelegate(() =>
            {
                ((Action)action)();
            });
        });
        
        appdomain.DelegateManager.RegisterMethodDelegate<Collider>();
        appdomain.DelegateManager.RegisterMethodDelegate<System.Collections.Generic.List<Photon.Realtime.RoomInfo>>();


        appdomain.DelegateManager.RegisterDelegateConvertor<AllCommon.Scripts.Photon.PhotonManagerMain.RoomListUpdateDelegate>((action) =>
        {
            return new AllCommon.Scripts.Photon.PhotonManagerMain.RoomListUpdateDelegate((roomList) =>
            {
                ((Action<System.Collections.Generic.List<Photon.Realtime.RoomInfo>>)action)(roomList);
            });
        });

        appdomain.DelegateManager.RegisterDelegateConvertor<AllCommon.Scripts.Photon.PhotonManagerMain.LeftLobbyDelegate>((action) =>
        {
            return new AllCommon.Scripts.Photon.PhotonManagerMain.LeftLobbyDelegate(() =>
            {
                ((Action)action)();
            });
        });

        appdomain.DelegateManager.RegisterMethodDelegate<Photon.Realtime.DisconnectCause>();

        appdomain.DelegateManager.RegisterDelegateConvertor<AllCommon.Scripts.Photon.PhotonManagerMain.DisconnectedDelegate>((action) =>
        {
            return new AllCommon.Scripts.Photon.PhotonManagerMain.DisconnectedDelegate((cause) =>
            {
                ((Action<Photon.Realtime.DisconnectCause>)action)(cause);
            });
        });

        appdomain.DelegateManager.RegisterDelegateConvertor<AllCommon.Scripts.Photon.PhotonManagerMain.CreatedRoomDelegate>((action) =>
        {
            return new AllCommon.Scripts.Photon.PhotonManagerMain.CreatedRoomDelegate(() =>
            {
                ((Action)action)();
            });
        });

        // This single signature serves CreateRoomFailed, JoinRoomFailed and JoinRandomFailed,
        // which all take a short return code and a message.
        appdomain.DelegateManager.RegisterMethodDelegate<System.Int16, System.String>();

        appdomain.DelegateManager.RegisterDelegateConvertor<AllCommon.Scripts.Photon.PhotonManagerMain.CreateRoomFailedDelegate>((action) =>
        {
            return new AllCommon.Scripts.Photon.PhotonManagerMain.CreateRoomFailedDelegate((returnCode, message) =>
            {
                ((Action<System.Int16, System.String>)action)(returnCode, message);
            });
        });

        appdomain.DelegateManager.RegisterDelegateConvertor<AllCommon.Scripts.Photon.PhotonManagerMain.JoinedRoomDelegate>((action) =>
        {
            return new AllCommon.Scripts.Photon.PhotonManagerMain.JoinedRoomDelegate(() =>
            {
                ((Action)action)();
            });
        });

        appdomain.DelegateManager.RegisterDelegateConvertor<AllCommon.Scripts.Photon.PhotonManagerMain.JoinRoomFailedDelegate>((action) =>
        {
            return new AllCommon.Scripts.Photon.PhotonManagerMain.JoinRoomFailedDelegate((returnCode, message) =>
            {
                ((Action<System.Int16, System.String>)action)(returnCode, message);
            });
        });

        // Shared by PlayerEnteredRoomDelegate and PlayerLeftRoomDelegate, which both pass one
        // Player.
        appdomain.DelegateManager.RegisterMethodDelegate<Photon.Realtime.Player>();

        appdomain.DelegateManager.RegisterDelegateConvertor<AllCommon.Scripts.Photon.PhotonManagerMain.PlayerEnteredRoomDelegate>((action) =>
        {
            return new AllCommon.Scripts.Photon.PhotonManagerMain.PlayerEnteredRoomDelegate((newPlayer) =>
            {
                ((Action<Photon.Realtime.Player>)action)(newPlayer);
            });
        });

        appdomain.DelegateManager.RegisterMethodDelegate<Photon.Realtime.Player, ExitGames.Client.Photon.Hashtable>();

        appdomain.DelegateManager.RegisterDelegateConvertor<AllCommon.Scripts.Photon.PhotonManagerMain.PlayerPropertiesUpdateDelegate>((action) =>
        {
            return new AllCommon.Scripts.Photon.PhotonManagerMain.PlayerPropertiesUpdateDelegate((targetPlayer, changedProps) =>
            {
                ((Action<Photon.Realtime.Player, ExitGames.Client.Photon.Hashtable>)action)(targetPlayer, changedProps);
            });
        });

        appdomain.DelegateManager.RegisterDelegateConvertor<AllCommon.Scripts.Photon.PhotonManagerMain.LeftRoomDelegate>((action) =>
        {
            return new AllCommon.Scripts.Photon.PhotonManagerMain.LeftRoomDelegate(() =>
            {
                ((Action)action)();
            });
        });

        appdomain.DelegateManager.RegisterDelegateConvertor<AllCommon.Scripts.Photon.PhotonManagerMain.PlayerLeftRoomDelegate>((action) =>
        {
            return new AllCommon.Scripts.Photon.PhotonManagerMain.PlayerLeftRoomDelegate((otherPlayer) =>
            {
                ((Action<Photon.Realtime.Player>)action)(otherPlayer);
            });
        });

        appdomain.DelegateManager.RegisterDelegateConvertor<AllCommon.Scripts.Photon.PhotonManagerMain.JoinRandomFailedDelegate>((action) =>
        {
            return new AllCommon.Scripts.Photon.PhotonManagerMain.JoinRandomFailedDelegate((returnCode, message) =>
            {
                ((Action<System.Int16, System.String>)action)(returnCode, message);
            });
        });

        Debug.Log("RegistDelegate");

        appdomain.DelegateManager.RegisterMethodDelegate<System.Int32>();
        appdomain.DelegateManager.RegisterDelegateConvertor<UnityEngine.Events.UnityAction<System.Int32>>((act) =>
        {
            return new UnityEngine.Events.UnityAction<System.Int32>((arg0) =>
            {
                ((System.Action<System.Int32>)act)(arg0);
            });
        });

        // Lets interpreted lambdas be used as DOTween completion callbacks.
        appdomain.DelegateManager.RegisterDelegateConvertor<DG.Tweening.TweenCallback>((act) =>
        {
            return new DG.Tweening.TweenCallback(() =>
            {
                ((System.Action)act)();
            });
        });

        appdomain.DelegateManager.RegisterDelegateConvertor<UnityEngine.Events.UnityAction>((act) =>
        {
            return new UnityEngine.Events.UnityAction(() =>
            {
                ((System.Action)act)();
            });
        });

        appdomain.DelegateManager.RegisterMethodDelegate<System.Boolean>();
        // Registered without a convertor, so an interpreted Func<float, bool> can be used only
        // where that exact Func type is expected.
        appdomain.DelegateManager.RegisterFunctionDelegate<System.Single, System.Boolean>();
        appdomain.DelegateManager.RegisterMethodDelegate<System.Single>();
        appdomain.DelegateManager.RegisterFunctionDelegate<UnityEngine.Color>();
        appdomain.DelegateManager.RegisterMethodDelegate<UnityEngine.Color>();
        appdomain.DelegateManager.RegisterDelegateConvertor<UnityEngine.Events.UnityAction<System.Single>>((act) =>
        {
            return new UnityEngine.Events.UnityAction<System.Single>((arg0) =>
            {
                ((System.Action<System.Single>)act)(arg0);
            });
        });

        // DOSetter relies on Action<Color> and DOGetter further down relies on Func<Color>, both
        // registered above, so interpreted code can tween a Color through a getter and setter.
        appdomain.DelegateManager.RegisterDelegateConvertor<DG.Tweening.Core.DOSetter<UnityEngine.Color>>((act) =>
        {
            return new DG.Tweening.Core.DOSetter<UnityEngine.Color>((pNewValue) =>
            {
                ((System.Action<UnityEngine.Color>)act)(pNewValue);
            });
        });

        appdomain.DelegateManager.RegisterMethodDelegate<System.String>();
        appdomain.DelegateManager.RegisterDelegateConvertor<UnityEngine.Events.UnityAction<System.String>>((act) =>
        {
            return new UnityEngine.Events.UnityAction<System.String>((arg0) =>
            {
                ((System.Action<System.String>)act)(arg0);
            });
        });

        appdomain.DelegateManager.RegisterDelegateConvertor<DG.Tweening.Core.DOGetter<UnityEngine.Color>>((act) =>
        {
            return new DG.Tweening.Core.DOGetter<UnityEngine.Color>(() =>
            {
                return ((Func<UnityEngine.Color>)act)();
            });
        });
          
        // Relies on the Action<bool> registration made earlier.
        appdomain.DelegateManager.RegisterDelegateConvertor<UnityEngine.Events.UnityAction<Boolean>>((act) =>
        {
            return new UnityEngine.Events.UnityAction<Boolean>((arg0) =>
            {
                ((System.Action<Boolean>)act)(arg0);
            });
        });
        appdomain.DelegateManager.RegisterMethodDelegate<UnityEngine.EventSystems.BaseEventData>();
        appdomain.DelegateManager.RegisterDelegateConvertor<UnityEngine.Events.UnityAction<UnityEngine.EventSystems.BaseEventData>>((act) =>
        {
            return new UnityEngine.Events.UnityAction<UnityEngine.EventSystems.BaseEventData>((arg0) =>
            {
                ((System.Action<UnityEngine.EventSystems.BaseEventData>)act)(arg0);
            });
        });
        appdomain.DelegateManager.RegisterMethodDelegate<libx.AssetRequest>();
        appdomain.DelegateManager.RegisterMethodDelegate<UnityEngine.AsyncOperation>();
        appdomain.DelegateManager.RegisterMethodDelegate<Google.Protobuf.IMessage>();
        appdomain.DelegateManager.RegisterMethodDelegate<System.UInt32>();
        appdomain.DelegateManager.RegisterMethodDelegate<System.IAsyncResult>();
        // Converts an interpreted Action<IAsyncResult> into the AsyncCallback used by Begin/End
        // style asynchronous calls.
        appdomain.DelegateManager.RegisterDelegateConvertor<System.AsyncCallback>((act) =>
        {
            return new System.AsyncCallback((ar) =>
            {
                ((System.Action<System.IAsyncResult>)act)(ar);
            });
        });

        appdomain.DelegateManager.RegisterFunctionDelegate<System.Byte, System.String>();
        appdomain.DelegateManager.RegisterFunctionDelegate<System.String, System.Int32>();
        // Lets interpreted code sort lists of adaptor components with a lambda; the converted
        // Comparison returns the lambda's int unchanged.
        appdomain.DelegateManager.RegisterFunctionDelegate<MonoBehaviourAdapter.Adaptor, MonoBehaviourAdapter.Adaptor, System.Int32>();
        appdomain.DelegateManager.RegisterDelegateConvertor<System.Comparison<MonoBehaviourAdapter.Adaptor>>((act) =>
        {
            return new System.Comparison<MonoBehaviourAdapter.Adaptor>((x, y) =>
            {
                return ((Func<MonoBehaviourAdapter.Adaptor, MonoBehaviourAdapter.Adaptor, int>)act)(x, y);
            });
        });

        // Same pattern for sorting pairs of GameObjects held in value tuples.
        appdomain.DelegateManager.RegisterFunctionDelegate<System.ValueTuple<UnityEngine.GameObject, UnityEngine.GameObject>, System.ValueTuple<UnityEngine.GameObject, UnityEngine.GameObject>, System.Int32>();
        appdomain.DelegateManager.RegisterDelegateConvertor<System.Comparison<System.ValueTuple<UnityEngine.GameObject, UnityEngine.GameObject>>>((act) =>
        {
            return new System.Comparison<(UnityEngine.GameObject, UnityEngine.GameObject)>((x, y) =>
            {
                return ((Func<System.ValueTuple<UnityEngine.GameObject, UnityEngine.GameObject>, System.ValueTuple<UnityEngine.GameObject, UnityEngine.GameObject>, int>)act)(x, y);
            });
        });
    }
    /// <summary>
    /// CLRBindings.Initialize installs the generated bindings. The loop then picks only the
    /// AddComponent and GetComponent definitions with exactly one generic argument
    /// (AddComponent&lt;T&gt;, GetComponent&lt;T&gt;), so the overloads that take a Type are left
    /// alone and keep their normal behaviour.
    /// </summary>
    unsafe void SetupCLRRedirection()
    {
        ILRuntime.Runtime.Generated.CLRBindings.Initialize(this.appdomain);
        var methods = typeof(UnityEngine.GameObject).GetMethods();
        foreach (var i in methods)
        {
            if (i.Name == "AddComponent" && i.GetGenericArguments().Length == 1)
            {
                appdomain.RegisterCLRMethodRedirection(i, AddComponent);
            }
            if (i.Name == "GetComponent" && i.GetGenericArguments().Length == 1)
            {
                appdomain.RegisterCLRMethodRedirection(i, GetComponent);
            }
        }
    }

    /// <summary>
    /// Gives interpreted code access to Unity coroutines, which run on this MonoBehaviour and stop
    /// if its GameObject is deactivated or destroyed.
    /// </summary>
    public void DoCoroutine(IEnumerator coroutine)
    {
        StartCoroutine(coroutine);
    }

    /// <summary>
    /// Loads an assembly together with its PDB through the Cecil PDB reader, so the interpreter has
    /// symbols, then starts ILRuntime's debug service on port 56000. If either step throws, only
    /// the message is logged.
    /// </summary>
    public void LoadDll(byte[] dll, byte[] pdb)
    {
        fs = new MemoryStream(dll);
        p = new MemoryStream(pdb);
        try
        {
            appdomain.LoadAssembly(fs, p, new ILRuntime.Mono.Cecil.Pdb.PdbReaderProvider());
            appdomain.DebugService.StartDebugService(56000);
        }
        catch (Exception e)
        {
            Debug.LogError($"加载热更DLL失败，LoadDll:{e.Message}");
        }
    }

    /// <summary>
    /// Calls a parameterless method, found with parameter count 0, on a new instance of the named
    /// type. The class name must be a key of LoadedTypes.
    /// </summary>
    public void Invoke(string className, string methodName)
    {
        Debug.Log(string.Concat("Invoke className:", className, ",methodName:", methodName));
        var type = this.appdomain.LoadedTypes[className];
        var obj = (type as ILType)?.Instantiate();
        var method = type.GetMethod(methodName, 0);
        appdomain.Invoke(method, obj, null);
    }


    /// <summary>
    /// Leaves the sub-game by loading HomeScene through GlobalController.
    /// </summary>
    public void BackToGameCheck()
    {
        GlobalController.LoadSceneWithLoading("HomeScene");
    }

    /// <summary>
    /// Replaces GameObject.AddComponent&lt;T&gt; for the interpreter. The method has no parameters,
    /// so the only stack entry is the GameObject receiver at esp - 1; it is read, its slot freed,
    /// and the result pushed into that same slot.
    /// </summary>
    static unsafe StackObject* AddComponent(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
    {
        AppDomain __domain = __intp.AppDomain;
        ILRuntime.Runtime.Stack.StackObject* ptr_of_this_method;
        ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);

        UnityEngine.GameObject instance_of_this_method = StackObject.ToObject(ptr_of_this_method, __domain, __mStack) as UnityEngine.GameObject;

        // Mirrors a normal instance call: calling AddComponent<T> on a null GameObject raises
        // NullReferenceException.
        if (instance_of_this_method == null)
            throw new System.NullReferenceException();
        __intp.Free(ptr_of_this_method);
        var genericArgument = __method.GenericArguments;
        // Only a closed generic call with a single type argument is handled; otherwise the stack
        // pointer is returned unchanged and nothing is pushed.
        if (genericArgument != null && genericArgument.Length == 1)
        {
            var type = genericArgument[0];
            object res;
            if (type is CLRType)
            {
                //Unity主工程的类不需要任何特殊处理，直接调用Unity接口
                res = instance_of_this_method.AddComponent(type.TypeForCLR);
            }
            else
            {
                //热更DLL内的类型比较麻烦。首先我们得自己手动创建实例
                var ilInstance = new ILTypeInstance(type as ILType, false);//手动创建实例是因为默认方式会new MonoBehaviour，这在Unity里不允许
                //接下来创建Adapter实例
                var clrInstance = instance_of_this_method.AddComponent<MonoBehaviourAdapter.Adaptor>();
                //unity创建的实例并没有热更DLL里面的实例，所以需要手动赋值
                clrInstance.ILInstance = ilInstance;
                // Both the interpreted instance and the domain are attached to the adaptor before
                // Awake is called below.
                clrInstance.AppDomain = __domain;
                //这实例默认创建的CLRInstance不是通过AddComponent出来的有效实例，所以得手动替换
                ilInstance.CLRInstance = clrInstance;

                res = clrInstance.ILInstance;//交给ILRuntime的实例应该为ILInstance

                clrInstance.Awake();//因为ILRuntime的实例不会被Unity调用，所以我们只能自己来调
            }

            // PushObject writes the result where the receiver was, so the returned pointer leaves
            // exactly one value, the new component, on the stack.
            return ILIntepreter.PushObject(ptr_of_this_method, __mStack, res);
        }

        return __esp;
    }

    /// <summary>
    /// Replaces GameObject.GetComponent&lt;T&gt; for the interpreter, with the same stack handling
    /// as AddComponent: the receiver is popped and the result pushed into its slot.
    /// </summary>
    static unsafe StackObject* GetComponent(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
    {
        AppDomain __domain = __intp.AppDomain;
        ILRuntime.Runtime.Stack.StackObject* ptr_of_this_method;
        ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);

        UnityEngine.GameObject instance_of_this_method = StackObject.ToObject(ptr_of_this_method, __domain, __mStack) as UnityEngine.GameObject;

        if (instance_of_this_method == null)
            throw new System.NullReferenceException();
        __intp.Free(ptr_of_this_method);
        var genericArgument = __method.GenericArguments;
        if (genericArgument != null && genericArgument.Length == 1)
        {
            var type = genericArgument[0];
            // Stays null when no matching component is found, so interpreted code receives null,
            // as the normal GetComponent would return.
            object res = null;
            if (type is CLRType)
            {
                //Unity主工程的类不需要任何特殊处理，直接调用Unity接口
                res = instance_of_this_method.GetComponent(type.TypeForCLR);
            }
            else
            {
                // Interpreted components all share the Adaptor CLR type, so every adaptor on the
                // object is scanned. Only the first one whose interpreted type equals T exactly is
                // returned; a subclass of T does not match.
                var clrInstances = instance_of_this_method.GetComponents<MonoBehaviourAdapter.Adaptor>();
                foreach (var clrInstance in clrInstances)
                {
                    if (clrInstance.ILInstance != null && clrInstance.ILInstance.Type == type)
                    {
                        res = clrInstance.ILInstance;
                        break;
                    }
                }
            }
            return ILIntepreter.PushObject(ptr_of_this_method, __mStack, res);
        }

        return __esp;
    }
}
