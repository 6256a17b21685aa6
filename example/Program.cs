// The start: loads the scene named first, then sends each tap, Object.method or
// Object.method:argument, to the script of that object, as the engine does for a button.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.Register();
		SceneManager.LoadScene(args.Length > 0 ? args[0] : "Main");
		foreach (string tap in args.Skip(1))
		{
			string[] parts = tap.Split(new[] { ':' }, 2);
			int dot = parts[0].IndexOf('.');
			string methodName = parts[0].Substring(dot + 1);
			object[] arguments = parts.Length > 1 ? new object[] { parts[1] } : null;
			foreach (MonoBehaviour script in GameObject.Find(parts[0].Substring(0, dot)).GetComponents<MonoBehaviour>())
			{
				MethodInfo method = script.GetType().GetMethod(methodName);
				if (method == null) continue;
				object result = method.Invoke(script, arguments);
				Console.WriteLine("tap " + tap + (method.ReturnType == typeof(void) ? "" : " returned " + (result is UnityEngine.Object ? ((UnityEngine.Object)result).name : result ?? "null")));
			}
			Console.WriteLine("active: " + string.Join(", ", Scenes.objects.Where(o => o.activeSelf).Select(o => o.name)));
		}
	}
}
