// Stand-in for the Unity engine's runtime: scene objects and their life cycle (Awake, OnEnable,
// Start, FixedUpdate, Update, Invoke, coroutines, LateUpdate, OnGUI), Instantiate, Destroy,
// scene loading and Resources. Host is the small class the example and the tests drive it with.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public const float FrameTime = 1f / 60f;
		public static bool Quiet;
		public static readonly List<string> Errors = new List<string>();
		public static string ActiveScene { get; private set; }
		public static readonly List<string> SceneNames = new List<string>();

		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<string, Func<GameObject>> resourceBuilders = new Dictionary<string, Func<GameObject>>();
		static readonly Dictionary<string, GameObject> resources = new Dictionary<string, GameObject>();
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Object> destroyQueue = new List<Object>();
		static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static List<GameObject> pending;
		static bool buildingAsset;
		static string sceneToLoad;
		static int frame;

		sealed class InvokeEntry { public MonoBehaviour target; public string method; public float at, repeat; }

		// ---- host-facing ----
		public static void AddScene(string name, Action build) { scenes[name] = build; SceneNames.Add(name); }
		public static void AddResource(string name, Func<GameObject> build) => resourceBuilders[name] = build;

		/// <summary>Marks a scene-held object tree as a prefab asset: it runs no script.</summary>
		public static GameObject MakePrefab(GameObject go)
		{
			foreach (var g in Tree(go)) { g.asset = true; objects.Remove(g); pending?.Remove(g); }
			return go;
		}

		/// <summary>Destroys everything, kept objects too, and rewinds time: a fresh launch for tests.</summary>
		public static void Reset()
		{
			foreach (var go in objects.ToArray()) Kill(go);
			objects.Clear(); invokes.Clear(); coroutines.Clear(); destroyQueue.Clear(); loads.Clear(); resources.Clear();
			sceneToLoad = null; Errors.Clear();
			Time.time = 0; Time.timeScale = 1; Time.deltaTime = FrameTime; AudioListener.volume = 1;
			Input.keys.Clear();
		}

		public static void Start(string scene) => LoadNow(scene);

		public static void Step()
		{
			frame++;
			// Every frame advances a fixed 1/60 second times timeScale, unlike Unity, where
			// deltaTime is the measured frame time; with timeScale 0, time stands still.
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			// Scripts that an earlier Start enables or creates start in this frame too.
			for (int round = 0; round < 10; round++)
			{
				var starting = Behaviours().Where(mb => Live(mb) && !mb.started).ToList();
				if (starting.Count == 0) break;
				foreach (var mb in starting)
					if (Live(mb) && !mb.started) { mb.started = true; mb.Message("Start"); }
			}
			var list = Behaviours().ToList();
			// FixedUpdate runs exactly once per frame, just before Update, while Unity runs it on
			// its own fixed timestep, zero or more times a frame.
			Phase(list, "FixedUpdate");
			Phase(list, "Update");
			RunInvokes();
			RunCoroutines();
			Phase(list, "LateUpdate");
			Phase(list, "OnGUI");
			Input.keys.Clear();
			EndOfFrame();
		}

		public static void Run(float seconds)
		{
			for (int i = 0, n = (int)Math.Round(seconds / FrameTime); i < n; i++) Step();
		}

		public static void PressKey(KeyCode key) => Input.keys.Add(key);

		public static void PointerDown(GameObject go)
		{
			if (!go.activeInHierarchy) return;
			foreach (var h in go.GetComponents().OfType<EventSystems.IPointerDownHandler>().ToArray())
				h.OnPointerDown(new EventSystems.PointerEventData());
		}
		public static void PointerUp(GameObject go)
		{
			if (!go.activeInHierarchy) return;
			foreach (var h in go.GetComponents().OfType<EventSystems.IPointerUpHandler>().ToArray())
				h.OnPointerUp(new EventSystems.PointerEventData());
		}

		/// <summary>The physics the stand-in does not simulate: <paramref name="other"/> enters the trigger.</summary>
		public static void Trigger(GameObject target, Collider other) => Send(target, "OnTriggerEnter", other);
		public static void Collide(GameObject target, GameObject other) => Send(target, "OnCollisionEnter", new Collision(other));

		static void Send(GameObject target, string message, object arg)
		{
			var colliders = target.GetComponents().OfType<Collider>().ToArray();
			if (colliders.Length > 0 && !colliders.Any(c => c.enabled)) return; // a disabled collider meets nothing
			foreach (var mb in target.GetComponents().OfType<MonoBehaviour>().ToArray())
				if (Live(mb)) mb.Message(message, arg);
		}

		/// <summary>Scene objects, active or not (GameObject.Find sees only active ones).</summary>
		public static IEnumerable<GameObject> SceneObjects() => objects.Where(o => !o.destroyed).ToArray();
		public static GameObject FindAny(string name) => SceneObjects().FirstOrDefault(o => o.name == name);
		public static IEnumerable<GameObject> Tree(GameObject go) =>
			new[] { go }.Concat(go.transform.children.SelectMany(c => Tree(c.gameObject)));

		// ---- engine ----
		internal static void Log(string kind, object message)
		{
			if (kind != "Log") Errors.Add(kind + ": " + message);
			if (!Quiet) Console.Error.WriteLine((kind == "Log" ? "" : kind + ": ") + message);
		}

		internal static void Register(GameObject go)
		{
			if (buildingAsset) { go.asset = true; return; }
			objects.Add(go);
			pending?.Add(go);
		}

		internal static void Created(GameObject go, Component c)
		{
			if (go.asset || pending != null && pending.Contains(go)) return;
			if (c is MonoBehaviour mb && go.activeInHierarchy) Wake(mb);
		}

		static void Wake(MonoBehaviour mb)
		{
			if (mb.destroyed) return;
			if (!mb.awoken) { mb.awoken = true; mb.Message("Awake"); }
			if (mb.enabled && mb.gameObject.activeInHierarchy && !mb.destroyed) mb.Message("OnEnable");
		}

		static void WakeTree(GameObject go)
		{
			if (go.destroyed || !go.activeInHierarchy) return;
			foreach (var mb in go.components.OfType<MonoBehaviour>().ToArray()) Wake(mb);
			foreach (var c in go.transform.children.ToArray()) WakeTree(c.gameObject);
		}

		internal static void ActivationChanged(GameObject go, bool active)
		{
			if (go.asset || pending != null && pending.Contains(go)) return;
			if (active) { WakeTree(go); return; }
			foreach (var g in Tree(go))
			{
				if (!g.activeSelf && g != go) continue;
				foreach (var mb in g.components.OfType<MonoBehaviour>().ToArray())
				{
					if (mb.awoken && mb.enabled) mb.Message("OnDisable");
					coroutines.RemoveAll(c => c.owner == mb);
				}
			}
		}

		static bool Live(MonoBehaviour mb) => !mb.destroyed && mb.awoken && mb.enabled && mb.gameObject.activeInHierarchy;

		static IEnumerable<MonoBehaviour> Behaviours() =>
			objects.Where(o => !o.destroyed).SelectMany(o => o.components.OfType<MonoBehaviour>());

		static void Phase(List<MonoBehaviour> list, string message)
		{
			foreach (var mb in list)
				if (mb.started && Live(mb)) mb.Message(message);
		}

		internal static MethodInfo FindMethod(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out var m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => string.Equals(x.Name, name, StringComparison.Ordinal)).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
			return methods[(type, name)] = m;
		}

		public static object ConvertArg(object value, Type type)
		{
			if (type.IsInstanceOfType(value)) return value;
			if (type.IsEnum) return Enum.Parse(type, value.ToString(), true);
			return Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
		}

		internal static void Call(MonoBehaviour mb, Action action)
		{
			try { action(); }
			catch (TargetInvocationException e) { Log("Exception", mb.GetType().Name + ": " + e.InnerException); }
			catch (Exception e) { Log("Exception", mb.GetType().Name + ": " + e); }
		}

		internal static void AddInvoke(MonoBehaviour mb, string method, float delay, float repeat) =>
			invokes.Add(new InvokeEntry { target = mb, method = method, at = Time.time + delay, repeat = repeat });

		internal static void CancelInvoke(MonoBehaviour mb, string method) =>
			invokes.RemoveAll(i => i.target == (object)mb && (method == null || i.method == method));

		static void RunInvokes()
		{
			foreach (var inv in invokes.ToArray())
			{
				for (int n = 0; n < 1000 && invokes.Contains(inv) && Time.time >= inv.at; n++)
				{
					if (inv.target.destroyed) { invokes.Remove(inv); break; }
					if (inv.repeat > 0) inv.at += inv.repeat; else invokes.Remove(inv);
					if (!inv.target.Message(inv.method))
					{
						Log("Warning", "Trying to Invoke method: " + inv.target.GetType().Name + "." + inv.method + " couldn't be called.");
						invokes.Remove(inv);
					}
					if (inv.repeat <= 0) break;
				}
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var co = new Coroutine { owner = owner };
			co.stack.Push(routine);
			Advance(co);
			if (!co.done) coroutines.Add(co);
			return co;
		}

		static void Advance(Coroutine co)
		{
			try
			{
				while (co.stack.Count > 0)
				{
					IEnumerator top = co.stack.Peek();
					if (!top.MoveNext()) { co.stack.Pop(); continue; }
					if (top.Current is IEnumerator nested) { co.stack.Push(nested); continue; }
					// Any yielded value other than WaitForSeconds or an IEnumerator, whatever its
					// type, only waits one frame, unlike Unity, whose other yield instructions
					// such as WaitForEndOfFrame or an AsyncOperation wait on their own conditions.
					co.wakeAt = top.Current is WaitForSeconds w ? Time.time + w.seconds : -frame - 1;
					return;
				}
			}
			catch (Exception e) { Log("Exception", co.owner.GetType().Name + ": " + e); }
			co.done = true;
		}

		static void RunCoroutines()
		{
			foreach (var co in coroutines.ToArray())
			{
				if (co.owner.destroyed) { coroutines.Remove(co); continue; }
				if (!coroutines.Contains(co)) continue;
				bool due = co.wakeAt < 0 ? frame >= -co.wakeAt : Time.time >= co.wakeAt;
				if (!due) continue;
				Advance(co);
				if (co.done) coroutines.Remove(co);
			}
		}

		internal static GameObject GameObjectOf(Object o) => o as GameObject ?? (o as Component)?.gameObject;

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (original is null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = GameObjectOf(original);
			var map = new Dictionary<object, object>();
			GameObject copy = CopyTree(src, null, map);
			copy.name = src.name + "(Clone)";
			copy.transform.localPosition = position ?? src.transform.position;
			copy.transform.localRotation = rotation ?? src.transform.rotation;
			foreach (var pair in map.ToArray())
				if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
			if (pending == null) WakeTree(copy);
			return (Object)map[original];
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<object, object> map)
		{
			var go = new GameObject(src.name) { tag = src.tag, activeSelfFlag = src.activeSelfFlag };
			map[src] = go;
			map[src.transform] = go.transform;
			go.transform.parent = parent;
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			foreach (var c in src.components)
				if (!(c is Transform) && !c.destroyed)
				{
					var nc = (Component)Activator.CreateInstance(c.GetType());
					go.Attach(nc);
					map[c] = nc;
				}
			foreach (var child in src.transform.children) CopyTree(child.gameObject, go.transform, map);
			return go;
		}

		static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			// Every instance field down to Behaviour, public or private, serialized or not, is
			// copied from the original, unlike Unity, which copies only serialized fields and
			// leaves the rest at their initial values; enabled sits where the loop stops, so it is
			// copied separately.
			for (Type t = from.GetType(); t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(to, Remap(f.GetValue(from), map));
			if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
		}

		static object Remap(object value, Dictionary<object, object> map)
		{
			if (value == null) return null;
			if (value is Object && map.TryGetValue(value, out var mapped)) return mapped;
			if (value is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
			{
				var na = (Array)a.Clone();
				for (int i = 0; i < na.Length; i++) na.SetValue(Remap(a.GetValue(i), map), i);
				return na;
			}
			if (value is IList list && value.GetType().IsGenericType && typeof(Object).IsAssignableFrom(value.GetType().GetGenericArguments()[0]))
			{
				var nl = (IList)Activator.CreateInstance(value.GetType());
				foreach (var item in list) nl.Add(Remap(item, map));
				return nl;
			}
			// Any other reference, such as a List<int> or a dictionary, is returned as is, so the
			// clone and the original share one object, while Unity gives the clone its own copy of
			// serialized collections.
			return value;
		}

		internal static void Destroy(Object obj)
		{
			if (obj is not null && !obj.destroyed) destroyQueue.Add(obj);
		}

		/// <summary>
		/// Destroying here sends neither OnDisable nor OnDestroy, both of which Unity sends to the
		/// behaviours it destroys.
		/// </summary>
		static void Kill(Object obj)
		{
			if (obj is Component c)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			var go = (GameObject)obj;
			go.transform.parent = null;
			foreach (var g in Tree(go).ToArray())
			{
				g.destroyed = true;
				foreach (var comp in g.components) comp.destroyed = true;
				objects.Remove(g);
			}
		}

		static void EndOfFrame()
		{
			foreach (var o in destroyQueue.ToArray()) Kill(o);
			destroyQueue.Clear();
			foreach (var op in loads.ToArray())
			{
				// Progress rises by 0.3 each frame up to 0.9, a fixed pace where Unity's depends
				// on the real load: from 0 it reads 0.3, then 0.6, then 0.9 at the third end of
				// frame, and if activation is allowed the scene loads there.
				op.progress = Math.Min(0.9f, op.progress + 0.3f);
				if (op.progress >= 0.9f && op.allowSceneActivation)
				{
					op.progress = 1; op.isDone = true; loads.Remove(op);
					sceneToLoad = op.scene;
				}
			}
			if (sceneToLoad != null) { string s = sceneToLoad; sceneToLoad = null; LoadNow(s); }
		}

		internal static void RequestLoad(string scene) => sceneToLoad = scene;

		internal static AsyncOperation LoadAsync(string scene)
		{
			var op = new AsyncOperation { scene = scene };
			loads.Add(op);
			return op;
		}

		static void LoadNow(string scene)
		{
			if (!scenes.TryGetValue(scene, out var build))
			{
				Log("Error", "Scene '" + scene + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (var go in objects.ToArray())
				if (!go.destroyed && !go.Root.keep) Kill(go);
			invokes.RemoveAll(i => i.target.destroyed);
			coroutines.RemoveAll(c => c.owner.destroyed);
			ActiveScene = scene;
			pending = new List<GameObject>();
			try { build(); }
			finally
			{
				var created = pending;
				pending = null;
				foreach (var go in created)
					if (!go.destroyed && !go.asset && go.activeInHierarchy)
						foreach (var mb in go.components.OfType<MonoBehaviour>().ToArray()) Wake(mb);
			}
		}

		internal static GameObject LoadResource(string name)
		{
			if (resources.TryGetValue(name, out var go)) return go;
			if (!resourceBuilders.TryGetValue(name, out var build)) return null;
			buildingAsset = true;
			try { go = build(); }
			finally { buildingAsset = false; }
			return resources[name] = go;
		}
	}
}
