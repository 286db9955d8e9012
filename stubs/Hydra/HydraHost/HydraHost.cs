// Stand-in for the RemObjects Hydra host: loads a plug-in assembly, creates its module controller
// and its plug-in, then calls the plug-in's Hydra interface for each line "Method [json arguments]"
// read from standard input and prints the result and the arguments after the call as one JSON line.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RemObjects.Hydra;
using RemObjects.Hydra.CrossPlatform;

namespace HydraHost
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: HydraHost.exe <plug-in>.dll");
                return 2;
            }
            Assembly assembly = Assembly.LoadFrom(Path.GetFullPath(args[0]));
            Type[] types = assembly.GetTypes();
            Type controllerType = types.First(t => t.IsDefined(typeof(ModuleControllerAttribute), false));
            Type pluginType = types.First(t => t.IsPublic && !t.IsAbstract && typeof(NonVisualPlugin).IsAssignableFrom(t));
            Type hydraInterface = pluginType.GetInterfaces().First(i => i != typeof(IHYCrossPlatformInterface) && typeof(IHYCrossPlatformInterface).IsAssignableFrom(i));
            var controller = (IDisposable)Activator.CreateInstance(controllerType);
            var plugin = (IDisposable)Activator.CreateInstance(pluginType);
            Console.WriteLine("loaded " + pluginType.FullName + " : " + hydraInterface.Name);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                    continue;
                Console.WriteLine(Call(plugin, hydraInterface, line));
            }
            plugin.Dispose();
            controller.Dispose();
            return 0;
        }

        /// <summary>Calls one method of the interface and returns the JSON line to print.</summary>
        public static string Call(object plugin, Type hydraInterface, string line)
        {
            int space = line.IndexOf(' ');
            string name = space < 0 ? line : line.Substring(0, space);
            JArray json = space < 0 ? new JArray() : JArray.Parse(line.Substring(space + 1));
            var candidates = hydraInterface.GetMethods().Where(m => m.Name == name && m.GetParameters().Length == json.Count);
            foreach (MethodInfo method in candidates)
            {
                object[] values = Convert(method.GetParameters(), json);
                if (values == null)
                    continue;
                try
                {
                    object result = method.Invoke(plugin, values);
                    return JsonConvert.SerializeObject(new { result, args = values });
                }
                catch (TargetInvocationException e)
                {
                    return JsonConvert.SerializeObject(new { exception = e.InnerException.GetType().Name + ": " + e.InnerException.Message });
                }
            }
            return JsonConvert.SerializeObject(new { exception = "no method " + name + " of " + json.Count + " arguments takes " + json.ToString(Formatting.None) });
        }

        /// <summary>An object that names a member the type lacks does not convert, so overloads can be told apart.</summary>
        private static readonly JsonSerializer Strict = JsonSerializer.Create(new JsonSerializerSettings { MissingMemberHandling = MissingMemberHandling.Error });

        private static object[] Convert(ParameterInfo[] parameters, JArray json)
        {
            var values = new object[parameters.Length];
            try
            {
                for (int i = 0; i < parameters.Length; i++)
                {
                    Type type = parameters[i].ParameterType;
                    values[i] = json[i].ToObject(type.IsByRef ? type.GetElementType() : type, Strict);
                }
            }
            catch (Exception e) when (e is JsonException || e is ArgumentException || e is FormatException || e is InvalidCastException)
            {
                return null;
            }
            return values;
        }
    }
}
