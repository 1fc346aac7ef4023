// The start: does the engine's part as the game's scene would. It creates the scene's objects, runs
// frames in real time and reads typed lines "<object> <method> [arguments]", each calling that method
// on the object's components the way a button's OnClick or an engine message reaches it.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using TalroDor;
using TalroDor.VSRATE;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static readonly Dictionary<string, GameObject> scene = new Dictionary<string, GameObject>();

    /// <summary>Creates the scene's objects with the fields that the Inspector would fill.</summary>
    public static void BuildScene()
    {
        scene.Clear();
        GameObject ads = Add("ads");
        ads.AddComponent<AdIronSourcesManager>();
        ads.AddComponent<MyAdsManager>();

        GameObject promotion = Add("promotion");
        promotion.AddComponent<PromotionGameManager>();
        promotion.AddComponent<PlayFabManager>();

        GameObject shop = Add("shop");
        shop.AddComponent<WeaponManager>().weapons = new List<WeaponItem>
        {
            new WeaponItem { productId = "weapon_laser", uPrice = 0.99f },
            new WeaponItem { productId = "weapon_cannon", uPrice = 1.99f },
            new WeaponItem { productId = "", uPrice = 0 },
        };
        shop.AddComponent<PurchaseManage>();

        GameObject window = new GameObject("rate us window");
        window.SetActive(false);
        // Inactive until its fields are filled, since the Inspector fills them before Awake.
        GameObject rateUs = Add("rateus");
        rateUs.SetActive(false);
        RateUsManager rateUsManager = rateUs.AddComponent<RateUsManager>();
        rateUsManager.rateUsWindows = window;
        rateUsManager.supportEmail = "support@example.com";
        rateUs.AddComponent<StarsManager>().stars = Enumerable.Range(1, 5).Select(i =>
        {
            GameObject star = new GameObject("star " + i);
            star.AddComponent<Image>();
            return star;
        }).ToArray();
        rateUs.AddComponent<ButtonClose>();
        rateUs.AddComponent<ButtonRateUs>();
        rateUs.AddComponent<ButtonSendEmail>();
        rateUs.AddComponent<GraphicIgnoreRaycast>();
        rateUs.SetActive(true);

        GameObject rateButton = Add("ratebutton");
        Text label = rateButton.AddComponent<Text>();
        rateButton.AddComponent<ButtonShowRatingWindows>().text = label;
        Add("moregames").AddComponent<OpenMoreGames>();
    }

    static GameObject Add(string name)
    {
        return scene[name] = new GameObject(name);
    }

    /// <summary>
    /// Calls the named method (or property, or reads the field) on the first component of the object that has it. String,
    /// number and bool arguments come from the line, the last taking the rest of it; an Action gets a
    /// callback that prints that it ran; any other argument is left at its default.
    /// </summary>
    public static void Execute(string line)
    {
        string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length < 2 || !scene.TryGetValue(words[0], out GameObject target))
        {
            Console.WriteLine("No such object: " + line + " (objects: " + string.Join(", ", scene.Keys) + ")");
            return;
        }
        BindingFlags all = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        foreach (MonoBehaviour component in target.GetComponents<MonoBehaviour>())
        {
            MethodInfo method = component.GetType().GetMethods(all).FirstOrDefault(m => m.Name == words[1] || m.Name == "get_" + words[1]);
            FieldInfo field = component.GetType().GetField(words[1]);
            if (method == null && field != null)
            {
                Print(field.GetValue(component));
                return;
            }
            if (method == null) continue;
            ParameterInfo[] parameters = method.GetParameters();
            int typed = parameters.Count(p => Typed(p.ParameterType));
            Queue<string> values = new Queue<string>(typed == 0 || words.Length < 3 ? new string[0] : words[2].Split(' ', typed));
            try
            {
                object[] arguments = parameters.Select(p => Argument(p.ParameterType, values)).ToArray();
                object result = method.Invoke(method.IsStatic ? null : component, arguments);
                if (method.ReturnType != typeof(void)) Print(result);
            }
            catch (Exception e) when (e is TargetInvocationException || e is FormatException || e is InvalidOperationException)
            {
                Console.WriteLine(words[1] + " failed: " + (e.InnerException ?? e).Message);
            }
            return;
        }
        Console.WriteLine("No method " + words[1] + " on " + words[0]);
    }

    static bool Typed(Type type)
    {
        return type == typeof(string) || type.IsPrimitive;
    }

    static object Argument(Type type, Queue<string> values)
    {
        if (type == typeof(Action)) return (Action)(() => Console.WriteLine("callback ran"));
        if (type == typeof(Action<bool>)) return (Action<bool>)(result => Console.WriteLine("callback ran with " + result));
        if (Typed(type)) return Convert.ChangeType(values.Dequeue(), type, CultureInfo.InvariantCulture);
        return type.IsValueType ? Activator.CreateInstance(type) : null;
    }

    static void Print(object value)
    {
        if (value is IEnumerable items && !(value is string))
        {
            List<object> list = items.Cast<object>().ToList();
            Console.WriteLine(list.Count + " items");
            list.ForEach(Print);
        }
        else if (value == null || value is string || value.GetType().IsPrimitive || value is UnityEngine.Object)
        {
            Console.WriteLine(value ?? "null");
        }
        else
        {
            Console.WriteLine(string.Join(", ", value.GetType().GetFields().Select(f => f.Name + " = " + f.GetValue(value))));
        }
    }

    static void Main()
    {
        BuildScene();
        Console.WriteLine("Objects: " + string.Join(", ", scene.Keys) + ". Type <object> <method> [arguments].");
        BlockingCollection<string> lines = new BlockingCollection<string>();
        new Thread(() =>
        {
            for (string line; (line = Console.ReadLine()) != null;) lines.Add(line);
            lines.CompleteAdding();
        }) { IsBackground = true }.Start();

        // Frames run in real time; at the end of input those due in the next few seconds still run.
        Stopwatch clock = Stopwatch.StartNew();
        double last = 0, end = double.MaxValue;
        while (clock.Elapsed.TotalSeconds < end)
        {
            Thread.Sleep(20);
            double now = clock.Elapsed.TotalSeconds;
            Host.RunFrame((float)(now - last));
            last = now;
            if (lines.TryTake(out string typed)) Execute(typed);
            else if (lines.IsCompleted && end == double.MaxValue) end = now + 3;
        }
    }
}
