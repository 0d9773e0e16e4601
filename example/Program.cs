/*
 * Loads the scene named by the first argument, or the menu, then reads console lines until input
 * ends or a line reads quit, and sends the quit messages at the end. Run splits each line into
 * words and Do dispatches on the first word. A frame follows every line, whether its command
 * worked, failed or was blank. Object names go through Find. The call command picks a component
 * method by reflection and converts its string arguments with Arg. The show command prints
 * components through Fields and Value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

//Plays Unity's part: loads a scene, then takes one command a line and runs one frame after each.
public static class Program
{
    public static void Main(string[] args)
    {
        Scenes.Load(args.Length > 0 ? args[0] : "menu");
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            Run(line);
        }
        Host.Quit();
    }

    public static void Run(string line)
    {
        // Empty entries are dropped, so runs of spaces don't make empty words and a blank line
        // yields none.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            if (words.Length > 0) Do(words);
        }
        catch (Exception e)
        {
            // Reflection throws a method's error wrapped, so the inner message is shown; missing
            // words land here as index errors.
            Console.WriteLine("can't follow \"" + line + "\": " + (e.InnerException ?? e).Message);
        }
        Host.Frame();
    }

    static void Do(string[] words)
    {
        switch (words[0])
        {
            case "load": Scenes.Load(words[1]); break;
            case "key": Host.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1])); break;
            case "button": Host.PressButton(words[1]); break;
            case "call": Call(Find(words[1]), words[2], words.Skip(3).ToArray()); break;
            case "type": Find(words[1]).GetComponent<InputField>().text = string.Join(" ", words.Skip(2)); break;
            case "touch": Host.Touch(Find(words[1]), Find(words[2])); break;
            case "set":
                if (words[2] != "on" && words[2] != "off") throw new ArgumentException("on or off");
                Find(words[1]).SetActive(words[2] == "on");
                break;
            case "wait":
                // Each pass runs one frame and takes off the fixed 0.05 seconds, and the small
                // threshold stops float leftovers from adding a frame. For example, wait 0.12 runs
                // 3 frames (0.12, 0.07, 0.02), and Run adds one more.
                for (float time = float.Parse(words[1], CultureInfo.InvariantCulture); time > 1e-4; time -= Time.deltaTime) Host.Frame();
                break;
            case "show": Show(Find(words[1])); break;
            default: throw new ArgumentException("no command " + words[0]);
        }
    }

    static GameObject Find(string name)
    {
        return Host.Find(name) ?? throw new ArgumentException("no object " + name);
    }

    //A UI event: the first component's public method of that name whose parameters the arguments fit
    static void Call(GameObject target, string method, string[] args)
    {
        foreach (Component component in target.GetComponents<Component>())
        {
            // Candidates are public methods with the right name and as many parameters as there
            // are arguments, inherited ones included; components are tried in the order they were
            // added.
            foreach (MethodInfo m in component.GetType().GetMethods().Where(m => m.Name == method && m.GetParameters().Length == args.Length))
            {
                object[] values;
                try
                {
                    values = m.GetParameters().Select((p, i) => Arg(p.ParameterType, args[i])).ToArray();
                }
                catch (Exception)
                {
                    continue;
                }
                m.Invoke(component, values);
                return;
            }
        }
        throw new ArgumentException("no method " + method + " on " + target.name + " fits");
    }

    /// <summary>
    /// Enum values go by name, GameObjects by object name, and components as the first of that type
    /// on the named object. Anything else goes through invariant-culture conversion, so 2.5 parses
    /// as a float everywhere.
    /// </summary>
    static object Arg(Type type, string arg)
    {
        if (type.IsEnum) return Enum.Parse(type, arg);
        if (type == typeof(GameObject)) return Find(arg);
        if (typeof(Component).IsAssignableFrom(type)) return Find(arg).GetComponent(type) ?? throw new ArgumentException(arg);
        return Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
    }

    //The inspector
    static void Show(GameObject target)
    {
        Console.WriteLine(target.name + (target.activeSelf ? " (active)" : " (inactive)"));
        foreach (Component component in target.GetComponents<Component>())
        {
            string state = component is Behaviour b ? (b.enabled ? " (enabled)" : " (disabled)") : "";
            Console.WriteLine("  " + component.GetType().Name + state + ": " + Fields(component));
        }
    }

    static string Fields(object o)
    {
        IEnumerable<string> fields = o.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => f.Name + "=" + Value(f.GetValue(o)));
        // Only properties declared on the component's own type are read, which leaves out
        // inherited ones such as gameObject and name; indexers are skipped because they need an
        // index.
        IEnumerable<string> properties = o.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
            .Where(p => p.GetIndexParameters().Length == 0).Select(p => p.Name + "=" + Value(p.GetValue(o)));
        return string.Join(" ", fields.Concat(properties));
    }

    static string Value(object value)
    {
        if (value is UnityEngine.Object o) return o ? o.name : "null";
        if (value is string s) return "\"" + s.Replace("\n", "\\n") + "\"";
        if (value is IList list) return "[" + string.Join(", ", list.Cast<object>().Select(Value)) + "]";
        // Serializable classes, such as BuddyInfo, are expanded into their own fields in braces.
        if (value != null && value.GetType().IsClass && value.GetType().IsDefined(typeof(SerializableAttribute), false)) return "{" + Fields(value) + "}";
        return value?.ToString() ?? "null";
    }
}
