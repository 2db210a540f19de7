/*
 * Checks that the CLR members hot-fix code uses can be reached through the registrations of the
 * ILRuntime AppDomain, calling each as interpreted code would and comparing the result with the
 * real member. HotFixDomain loads the built HotFix.dll into the domain of StartWithILRuntime and
 * runs its private set-up steps by reflection. Its extension methods then call redirected methods,
 * store and load bound fields, and invoke static methods of HotFix classes. The HotFix class Heard
 * collects notes from lambdas and callbacks, and its All method returns them joined by "|". The
 * tests compare that after raising events, waiting frames, firing Photon callbacks and running
 * tweens. Each test opens a ProgramSession with a null server and disposes it at the end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using AllCommon.Scripts.Collections;
using AllCommon.Scripts.IO;
using Amblyopia.Tests.Driver;
using ILRuntime.CLR.TypeSystem;
using ILRuntime.Runtime.Intepreter;
using ILRuntimeAdapter;
using Photon.Realtime;
using UnityEngine;
using Xunit;
using AppDomain = ILRuntime.Runtime.Enviorment.AppDomain;

namespace Amblyopia.Tests
{
    /// <summary>
    /// The start scene's StartWithILRuntime with the test hot-fix assembly (tests/HotFix) loaded into its AppDomain and the
    /// registrations it makes (adaptors, delegates, CLRBindings, AddComponent). The test plays the hot-fix code's part and
    /// reaches CLR members through the domain as the interpreter would.
    /// </summary>
    static class HotFixDomain
    {
        public static AppDomain Start()
        {
            var start = StartWithILRuntime.Instance;
            var output = new DirectoryInfo(AppContext.BaseDirectory);
            // Two folders are tried, and the first that holds HotFix.dll wins. One is under the
            // repository, reusing the test output's configuration and framework folder names: for
            // an output at bin/Debug/<framework> it looks in tests/HotFix/bin/Debug/<framework>.
            // The other is a HotFix folder beside the output's parent. If neither holds the file,
            // First throws.
            var dll = new[] { Path.Combine(Repo.Root, "tests", "HotFix", "bin", output.Parent.Name, output.Name), Path.Combine(output.Parent.Parent.FullName, "HotFix", output.Name) }
                .Select(folder => Path.Combine(folder, "HotFix.dll")).First(File.Exists);
            // The assembly is loaded without symbols; the two nulls stand for the pdb stream and
            // its reader.
            using (var bytes = File.OpenRead(dll)) start.appdomain.LoadAssembly(bytes, null, null);
            // The private set-up methods run in this order by reflection. A renamed method makes
            // GetMethod return null and the Invoke throw.
            foreach (var step in new[] { "InitializeILRuntime", "SetupCLRRedirection" })
                typeof(StartWithILRuntime).GetMethod(step, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(start, null);
            return start.appdomain;
        }

        /// <summary>A CLR method called as hot-fix code calls it: through its registered redirection.</summary>
        public static object Call(this AppDomain d, MethodBase m, object target, params object[] args)
        {
            // A member without a registration fails the test with its type and name.
            Assert.True(d.IsRedirected(m), m.DeclaringType.Name + "." + m.Name + " has no redirection");
            return d.Invoke(d.GetMethod(m), target, args);
        }

        public static object Call(this AppDomain d, Type type, string name, object target, params object[] args)
        {
            // DeclaredOnly hides inherited members, and names such as "get_Out" or "set_Item"
            // reach accessors and indexers.
            return d.Call(type.GetMethod(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly), target, args);
        }

        public static object New(this AppDomain d, Type type, params object[] args)
        {
            // The constructor is chosen by the runtime types of the arguments, so none may be
            // null. With no arguments the parameterless constructor is used.
            return d.Call(type.GetConstructor(args.Select(a => a.GetType()).ToArray()), null, args);
        }

        /// <summary>A static method of the hot-fix class HotFix.TYPE.</summary>
        public static object HotFix(this AppDomain d, string type, string method, params object[] args)
        {
            // The hot-fix method is found by name and argument count only.
            return d.Invoke(d.LoadedTypes["HotFix." + type].GetMethod(method, args.Length), null, args);
        }

        /// <summary>A hot-fix lambda for a CLR delegate type: an Action of its parameters that notes what and the arguments.</summary>
        public static object Lambda(this AppDomain d, Type delegateType, string what)
        {
            var ps = delegateType.GetMethod("Invoke").GetParameters();
            // For UnityAction<int> the Invoke parameter is Int32, so this calls
            // HotFix.Heard.NoteInt32(what). A delegate with no parameters maps to plain Note, and
            // "`1" is stripped from generic type names.
            return d.HotFix("Heard", "Note" + string.Concat(ps.Select(p => p.ParameterType.Name.Replace("`1", ""))), what);
        }

        /// <summary>Each named getter or method of type, called on target through its redirection, gives the real member's result.</summary>
        public static void Same(this AppDomain d, Type type, object target, string names)
        {
            // Each name is tried first as a method and then as a property getter; a name that is
            // neither throws.
            foreach (var m in names.Split(' ').Select(name => type.GetMethod(name) ?? type.GetProperty(name).GetMethod))
                Assert.Equal(m.Invoke(target, null), d.Call(m, target));
        }

        /// <summary>Each named member of target as hot-fix code reaches it: a field stored and loaded through its binding, a
        /// property set and read through its redirections where bound; each gives the real member's value.</summary>
        public static void Members(this AppDomain d, object target, string names)
        {
            foreach (var name in names.Split(' '))
            {
                var field = target.GetType().GetField(name);
                if (field != null)
                {
                    // The sample differs from the current value, so a store that did nothing would
                    // fail the equality checks.
                    var value = Sample(field.FieldType, name, field.GetValue(target));
                    Assert.True(d.IsRedirected(field), name + " has no binding");
                    d.StoreField(field, target, value);
                    Assert.Equal(value, field.GetValue(target));
                    Assert.Equal(value, d.LoadField(field, target));
                    continue;
                }
                var p = target.GetType().GetProperty(name);
                var sample = Sample(p.PropertyType, name, p.GetValue(target));
                // At least one accessor must be redirected. An unbound setter is bypassed with
                // plain reflection so the getter can still be checked.
                bool set = p.SetMethod != null && d.IsRedirected(p.SetMethod), get = d.IsRedirected(p.GetMethod);
                Assert.True(set || get, name + " has no redirection");
                if (set) d.Invoke(d.GetMethod(p.SetMethod), target, sample); else p.SetValue(target, sample);
                Assert.Equal(sample, p.GetValue(target));
                if (get) Assert.Equal(sample, d.Invoke(d.GetMethod(p.GetMethod), target));
            }
        }

        // A value of type t that differs from the present one and from member to member.
        static object Sample(Type t, string name, object now)
        {
            // A hash of the name below 9973 makes values differ from member to member. For "ab":
            // 97, then (97*31+98) % 9973 = 3105.
            int n = name.Aggregate(0, (h, c) => (h * 31 + c) % 9973);
            if (t == typeof(string)) return name + "!";
            // Booleans are flipped, which needs a current value.
            if (t == typeof(bool)) return !(bool)now;
            if (t.IsArray) return Array.CreateInstance(t.GetElementType(), 1);
            // Floats get a half added so they are not whole numbers, e.g. 3105.5.
            if (t.IsPrimitive) return Convert.ChangeType(n + (t == typeof(float) ? 0.5 : 0), t);
            // A GameObject gets a new object named after the member; any other type is built with
            // its parameterless constructor.
            return t == typeof(GameObject) ? new GameObject(name) : Activator.CreateInstance(t);
        }
    }

    public class BindingTests
    {
        [Fact]
        public void GlobalControllerEntitiesNetActionAndPlayerActionRunThroughTheirBindings()
        {
            using var program = new ProgramSession(null);
            UnityEngine.Object.Destroy(GameObject.Find("Canvas").GetComponent<libx.UpdateScreen>()); // its update check shows the loading layer
            // Unity destroys objects at the end of a frame, so the wait lets the Destroy take
            // effect.
            program.Run("wait 0.1");
            var d = HotFixDomain.Start();
            var gc = GlobalController.Instance;
            var type = typeof(GlobalController);
            // A null is stored into the static Instance through the binding, and the singleton is
            // then put back, proving both directions of the field binding.
            d.StoreField(type.GetField("Instance"), null, null);
            Assert.Null(GlobalController.Instance);
            d.StoreField(type.GetField("Instance"), null, gc);
            Assert.Same(gc, d.LoadField(type.GetField("Instance"), null));
            d.Members(gc, "GameInfo UserProfile ClinicInfo UserInfo GameGaborInfo GameGaborFilterInfo GameGaborFilterArg UserGames");
            // A hot-fix delegate stored into the field is called from CLR code; its "exit" note
            // appears at the end of the test.
            d.StoreField(type.GetField("onTrainingExite"), gc, d.HotFix("Heard", "Note", "exit"));
            gc.onTrainingExite();

            d.Call(type, "SetCahcePage", gc, 3u, 4);
            Assert.Equal(4, d.Call(type, "GetCahcePage", gc, 3u));
            // A key that was never set gives page 1.
            Assert.Equal(1, d.Call(type, "GetCahcePage", gc, 9u));
            d.Call(type, "SetCacheGameInfoIndex", gc, 1u, 5u);
            Assert.Equal(new List<uint> { 5 }, d.Call(type, "GetCacheGameInfoIndexList", gc, 1u));
            d.Call(type, "Log", gc, "from hot-fix");
            Assert.Contains("from hot-fix\n", gc.LogText.text);
            // The layer is switched on first so that hiding it is visible; it is checked after a
            // short wait.
            gc.LoadingLayer.SetActive(true);
            d.Call(type, "OnClickButton", gc);
            d.Call(type, "HideLoading", gc);
            program.Run("wait 0.1");
            Assert.False(gc.LoadingLayer.activeSelf);
            d.Call(type, "LoadSceneWithLoadingExtension", null, "HotFixScene", null);
            Assert.Equal(("HotFixScene", true), (LoadingController.Instance.PreloadSceneName, LoadingController.Instance.IsBundleScene));
            // The bundle flag set by the scene call is put back.
            LoadingController.Instance.IsBundleScene = false;

            d.Members(new Scripts.Entity.UserProfile(), "lflickerFrequency rflickerFrequency lspatialFrequency rspatialFrequency isflash tflickerfrequency inhibitionarg isstimulback szName userid");
            d.Members(new Scripts.Entity.UserGame(), "difflevel traintime playtime gameid typeid gamename szProcessName");
            d.Members(new Scripts.Entity.UserInfo(), "szName faceid userid");
            d.Members(new Scripts.Entity.ClinicInfo(), "tongshishi ronghe");
            // The GaborData instance is itself built through its redirected constructor.
            d.Members(d.New(typeof(Scripts.Entity.GaborData)), "FiveCMPixel TenCMPixel NMT PPI GrayStringList WhiteStringList");
            var net = (Scripts.NetWork.NetAction)d.Call(typeof(Scripts.NetWork.NetAction).GetConstructor(new[] { typeof(int), typeof(Action<string>) }),
                null, 1002, d.HotFix("Heard", "NoteString", "reply"));
            Assert.Equal(1002, net.Protocol);
            // The hot-fix Action<string> given to the constructor runs when CLR code calls
            // CallBack, and notes "reply {}".
            net.CallBack("{}");
            d.Members(d.New(typeof(Proto3A.Account.PlayerAction)), "MGame Isice CurrentAction Score FishBones Coins Ispaused Currentlane Roomid Distance Speed Coinmagnet Scoremultiplier Invincibilty");
            // The notes come in the order they were made: the exit delegate, then the net
            // callback.
            Assert.Equal("exit|reply {}", d.HotFix("Heard", "All"));
        }

        [Fact]
        public void ManagerVarsToolLoomStreamToolDisposeExtAndTheDictionariesRunThroughTheirBindings()
        {
            using var program = new ProgramSession(null);
            var d = HotFixDomain.Start();
            var vars = d.Call(typeof(ManagerVars), "GetManagerVars", null);
            // A static call with a null target returns the same singleton as the direct call.
            Assert.Same(ManagerVars.GetManagerVars(), vars);
            d.Members(vars, "skinSpriteList platformThemeSpriteList characterSkinSpriteList normalPlatformPre spikePlatformLeft spikePlatformRight deathEffect diamondPre " +
                "characterPre commonPlatformGroup grassPlatformGroup winterPlatformGroup nextYPos nextXPos jumpClip hitClip diamondClip fallClip buttonClip skinNameList skinPrice");
            d.Call(typeof(Custom.ToolLoom).GetMethod("QueueOnMainThread", new[] { typeof(Action) }), null, d.HotFix("Heard", "Note", "main thread"));
            // A queued action has not run yet: no note until a frame later.
            Assert.Equal("", d.HotFix("Heard", "All"));
            program.Run("wait 0.1");
            Assert.Equal("main thread", d.HotFix("Heard", "All"));

            var tool = (StreamTool)d.New(typeof(StreamTool), 16);
            ((BinaryWriter)d.Call(typeof(StreamTool), "get_Out", tool)).Write(1234);
            Assert.Same(tool.Buffer, d.Call(typeof(StreamTool), "get_Buffer", tool));
            d.Call(typeof(StreamTool), "set_Position", tool, 0);
            // With the position reset to 0, the reader gives back the same integer.
            Assert.Equal(1234, ((BinaryReader)d.Call(typeof(StreamTool), "get_In", tool)).ReadInt32());
            Assert.Same(tool, d.Call(typeof(StreamTool), "Clear", tool));
            // Clear returns the tool itself and leaves an empty buffer.
            Assert.Equal(0, tool.Buffer.Length);
            d.Call(typeof(StreamTool), "Dispose", tool);
            Assert.Throws<ObjectDisposedException>(() => tool.Out.Write(1));
            var client = new System.Net.Sockets.TcpClient();
            // The generic method is closed over the client's type; its null result and the
            // client's null socket afterwards show the client was disposed.
            Assert.Null(d.Call(typeof(AllCommon.Scripts.Ext.DisposeExt).GetMethod("TryDispose").MakeGenericMethod(client.GetType()), null, client));
            Assert.Null(client.Client);

            var hot = ((ILType)d.LoadedTypes["HotFix.Events"]).Instantiate();
            var objects = (Dictionary<GameObject, ILTypeInstance>)d.New(typeof(Dictionary<GameObject, ILTypeInstance>));
            var key = new GameObject("key");
            // A null value is added first and then replaced through the indexer setter.
            d.Call(objects.GetType(), "Add", objects, key, null);
            d.Call(objects.GetType(), "set_Item", objects, key, hot);
            Assert.Equal(true, d.Call(objects.GetType(), "ContainsKey", objects, key));
            Assert.Same(hot, d.Call(objects.GetType(), "get_Item", objects, key));
            d.Call(objects.GetType(), "Clear", objects);
            Assert.Empty(objects);
            var lists = (Dictionary<int, LinkedList<ILTypeInstance>>)d.New(typeof(Dictionary<int, LinkedList<ILTypeInstance>>));
            d.Call(lists.GetType(), "Add", lists, 42, new LinkedList<ILTypeInstance>());
            Assert.Equal(true, d.Call(lists.GetType(), "ContainsKey", lists, 42));
            Assert.Same(lists[42], d.Call(lists.GetType(), "get_Item", lists, 42));
            var keys = d.Call(lists.GetType(), "get_Keys", lists);
            // The struct enumerator comes back boxed and is unboxed by the cast.
            var e = (Dictionary<int, LinkedList<ILTypeInstance>>.KeyCollection.Enumerator)d.Call(keys.GetType(), "GetEnumerator", keys);
            Assert.True(e.MoveNext() && e.Current == 42);
            d.Call(lists.GetType(), "Clear", lists);
            Assert.Empty(lists);
            Handlers<Google.Protobuf.IMessage>(d);
            Handlers<StreamTool>(d);
        }

        // Dictionary<uint, XArray<Action<T>>>: the message handlers by protocol id.
        static void Handlers<T>(AppDomain d)
        {
            // The dictionary is built through its capacity constructor, with 4.
            var handlers = (Dictionary<uint, XArray<Action<T>>>)d.New(typeof(Dictionary<uint, XArray<Action<T>>>), 4);
            d.Call(handlers.GetType(), "Add", handlers, 7u, new XArray<Action<T>>());
            var found = new object[] { 7u, null };
            // The out value of TryGetValue comes back in found[1], which the next line compares
            // with the stored array.
            Assert.Equal(true, d.Call(handlers.GetType(), "TryGetValue", handlers, found));
            Assert.Same(handlers[7], found[1]);
            var e = (Dictionary<uint, XArray<Action<T>>>.Enumerator)d.Call(handlers.GetType(), "GetEnumerator", handlers);
            Assert.True(e.MoveNext() && e.Current.Key == 7u);
            d.Call(handlers.GetType(), "Clear", handlers);
            Assert.Empty(handlers);
        }

        [Fact]
        public void PhotonViewAppSettingsTypedLobbyAndRoomOptionsRunThroughTheirBindings()
        {
            using var program = new ProgramSession(null);
            var d = HotFixDomain.Start();
            var go = new GameObject("View");
            var view = go.AddComponent<Photon.Pun.PhotonView>();
            var receiver = go.AddComponent<RpcReceiver>();
            Assert.Equal(view.ViewID, d.Call(view.GetType(), "get_ViewID", view));
            // The view must get a nonzero id before its accessors are compared.
            Assert.NotEqual(0, view.ViewID);
            Assert.Equal(true, d.Call(view.GetType(), "get_IsMine", view));
            // The RPC with target All reaches the receiver on the same GameObject and passes 5 to
            // Mark.
            d.Call(view.GetType(), "RPC", view, "Mark", Photon.Pun.RpcTarget.All, new object[] { 5 });
            Assert.Equal(5, receiver.Got);

            d.Members(d.New(typeof(AppSettings)), "AppIdRealtime UseNameServer Server Port");
            var lobby = (TypedLobby)d.New(typeof(TypedLobby), "GameLobby", LobbyType.Default);
            Assert.Equal("GameLobby", lobby.Name);
            d.Members(lobby, "Name");
            d.Members(d.New(typeof(RoomOptions)), "IsVisible CleanupCacheOnLeave MaxPlayers PlayerTtl EmptyRoomTtl CustomRoomProperties CustomRoomPropertiesForLobby");
        }

        /// <summary>
        /// Mark is called by name when the RPC is dispatched, and Got keeps its argument for the
        /// assertion.
        /// </summary>
        public class RpcReceiver : MonoBehaviour
        {
            public int Got;
            void Mark(int n) { Got = n; }
        }

        [Fact]
        public void HotFixClassesRunTheirOverridesThroughTheAdaptorsAndTheBaseMembersOtherwise()
        {
            using var program = new ProgramSession(null);
            var d = HotFixDomain.Start();
            // Instantiates a hot-fix class and returns the CLR adaptor instance that wraps it.
            object Clr(string type) => ((ILType)d.LoadedTypes["HotFix." + type]).Instantiate().CLRInstance;

            var callbacks = Assert.IsType<MonoBehaviourPunCallbacksAdapter.Adapter>(Clr("Callbacks"));
            callbacks.OnEnable(); // the base member: a callback target of PhotonNetwork
            // Offline mode makes PUN raise OnConnectedToMaster, which only the registered hot-fix
            // override notes.
            Photon.Pun.PhotonNetwork.OfflineMode = true;
            Assert.True(program.WaitUntil(() => (string)d.HotFix("Heard", "All") == "hot-fix OnConnectedToMaster"));
            callbacks.OnDisable();
            Photon.Pun.PhotonNetwork.Disconnect();
            // The callbacks are unregistered and the test waits until PUN reports itself
            // disconnected before it goes on.
            Assert.True(program.WaitUntil(() => !Photon.Pun.PhotonNetwork.IsConnected));
            // Pun overrides ToString and Events does not, so Events falls back to the type name.
            Assert.Equal("hot-fix Pun", Assert.IsType<MonoBehaviourPunAdapter.Adapter>(Clr("Pun")).ToString());
            Assert.Equal("HotFix.Events", Assert.IsType<NotifierAdapter.Adapter>(Clr("Events")).ToString());
            var buffer = Assert.IsType<MemoryStreamAdapter.Adapter>(Clr("Buffer"));
            buffer.Write(new byte[] { 1, 2, 3 }, 0, 3);
            Assert.Equal(3, buffer.Length);
            // Write and Length come from the base stream (3 bytes), while the overridden ToArray
            // returns a single 7.
            Assert.Equal(new byte[] { 7 }, buffer.ToArray());
            ((IWebRpcCallback)Clr("WebRpc")).OnWebRpcResponse(new ExitGames.Client.Photon.OperationResponse());
            ((ILobbyCallbacks)Clr("Lobby")).OnJoinedLobby();
            var numbers = new List<double> { 1, 3, 2 };
            numbers.Sort((IComparer<double>)Clr("Descending"));
            // The hot-fix comparer sorts 1, 3, 2 into 3, 2, 1.
            Assert.Equal(new double[] { 3, 2, 1 }, numbers);
            Assert.Equal("hot-fix OnConnectedToMaster|hot-fix OnWebRpcResponse|hot-fix OnJoinedLobby", d.HotFix("Heard", "All"));
        }

        [Fact]
        public void AddComponentOfAHotFixBehaviourAndHotFixLambdasWhereUnityActionsAndTweenCallbacksAreExpected()
        {
            using var program = new ProgramSession(null);
            var d = HotFixDomain.Start();
            var go = new GameObject("Host");
            var addComponent = typeof(GameObject).GetMethod("AddComponent", Type.EmptyTypes);
            var behaviour = d.LoadedTypes["HotFix.Behaviour"];
            // AddComponent is closed over the adaptor type of the hot-fix class and called through
            // its redirection, which adds an adaptor holding a new hot-fix instance.
            var added = d.Call(addComponent.MakeGenericMethod(behaviour.TypeForCLR), go);
            Assert.IsType(behaviour.TypeForCLR, added);
            Assert.Same(behaviour, go.GetComponent<MonoBehaviourAdapter.Adaptor>().ILInstance.Type);
            var getComponent = typeof(GameObject).GetMethod("GetComponent", Type.EmptyTypes); // finds the hot-fix instance
            Assert.Same(added, d.Call(getComponent.MakeGenericMethod(behaviour.TypeForCLR), go));
            // Awake is noted when the component is added; Start follows a frame later.
            Assert.Equal("hot-fix Awake", d.HotFix("Heard", "All"));
            program.Run("wait 0.05");
            Assert.Equal("hot-fix Awake|hot-fix Start", d.HotFix("Heard", "All"));
            // A plain Unity component goes through the same redirection and comes back as the real
            // component.
            var text = d.Call(addComponent.MakeGenericMethod(typeof(UnityEngine.UI.Text)), go);
            Assert.Same(go.GetComponent<UnityEngine.UI.Text>(), text);
            Assert.Same(text, d.Call(getComponent.MakeGenericMethod(typeof(UnityEngine.UI.Text)), go));

            foreach (var (unityEvent, what, raise) in new (object, string, object[])[]
            {
                (new UnityEngine.Events.UnityEvent(), "click", new object[0]), (new UnityEngine.Events.UnityEvent<int>(), "index", new object[] { 2 }),
                (new UnityEngine.Events.UnityEvent<string>(), "text", new object[] { "abc" }), (new UnityEngine.Events.UnityEvent<bool>(), "toggle", new object[] { true }),
            })
            {
                var addListener = unityEvent.GetType().GetMethod("AddListener");
                // Each listener is a hot-fix lambda built for that event's UnityAction type.
                // Raising the event notes its word and arguments, e.g. "index 2".
                d.Invoke(d.GetMethod(addListener), unityEvent, d.Lambda(addListener.GetParameters()[0].ParameterType, what));
                unityEvent.GetType().GetMethod("Invoke").Invoke(unityEvent, raise);
            }
            var tween = DG.Tweening.ShortcutExtensions.DOScale(go.transform, 2f, 0.1f);
            var onComplete = typeof(DG.Tweening.TweenSettingsExtensions).GetMethod("OnComplete").MakeGenericMethod(tween.GetType());
            // OnComplete is closed over the tween's runtime type. The 0.2-second wait outlasts the
            // 0.1-second tween so the note has been made before the check.
            d.Invoke(d.GetMethod(onComplete), null, tween, d.HotFix("Heard", "Note", "tween done"));
            program.Run("wait 0.2");
            // EndsWith skips the Awake and Start notes made before these.
            Assert.EndsWith("|click|index 2|text abc|toggle True|tween done", (string)d.HotFix("Heard", "All"));
        }
    }
}
