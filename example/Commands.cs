using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Turns typed lines into what Unity would deliver: taps, collisions, time passing and button
/// presses. Each command is followed by one frame, and one more when that frame loaded a scene.
/// </summary>
public static class Commands
{
    public const float FrameLength = 0.02f;

    /// <summary>
    /// Plays one command; returns the status line, or a short message when the command is unknown.
    /// </summary>
    public static string Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string error;
        try
        {
            error = words.Length == 0 ? "empty command" : Play(words);
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
        {
            error = "usage: tap X Y | hit TAG | leave | wait S | click NAME";
        }
        if (error != null) return error;
        if (Engine.Step(FrameLength)) Engine.Step(FrameLength);
        return Scenes.Status();
    }

    private static string Play(string[] words)
    {
        switch (words[0])
        {
            case "tap":
                Input.Release(new Vector3(Number(words[1]), Number(words[2])));
                return null;
            case "hit":
                return Hit(words[1]);
            case "leave":
                BastketBall ball = ThrownBall();
                if (ball == null) return "no thrown ball";
                ball.gameObject.SendMessage("OnBecameInvisible");
                return null;
            case "wait":
                for (int frames = (int)Math.Round(Number(words[1]) / FrameLength); frames > 0; frames--) Engine.Step(FrameLength);
                return null;
            case "click":
                MethodInfo button = Scenes.Controller == null ? null : Scenes.Controller.GetType().GetMethod(words[1], BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (button == null || button.GetParameters().Length > 0) return "no button " + words[1];
                button.Invoke(Scenes.Controller, null);
                return null;
        }
        return "unknown command " + words[0];
    }

    /// <summary>
    /// The newest thrown ball touches the object tagged tag: a trigger where its collider is one,
    /// else a collision.
    /// </summary>
    private static string Hit(string tag)
    {
        GameObject target = GameObject.FindGameObjectWithTag(tag);
        if (target == null) return "no object tagged " + tag;
        BastketBall ball = ThrownBall();
        if (ball == null) return "no thrown ball";
        var collider = target.GetComponent<Collider2D>();
        if (collider != null && collider.isTrigger) ball.gameObject.SendMessage("OnTriggerEnter2D", collider);
        else ball.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(target));
        return null;
    }

    private static BastketBall ThrownBall()
    {
        return UnityEngine.Object.FindObjectsOfType<BastketBall>().LastOrDefault(b => b.IsThrow);
    }

    private static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }
}
