/*
 * Exercises rules beneath the jobs directly on the managers: event dispatch order and removal, how
 * sounds are looked up and suppressed, and a null scene change. The nested listener only appends
 * its name to a shared list, so the order of calls can be asserted.
 */
using System.Collections.Generic;
using Assets.Scripts.OO;
using UnityEngine;
using Xunit;

/// <summary>
/// Rules the jobs rest on, where no job's test takes their path.
/// </summary>
public class RuleTests : GameTest
{
    private class Listener : IListener
    {
        private readonly string _name;
        private readonly List<string> _heard;

        public Listener(string name, List<string> heard)
        {
            _name = name;
            _heard = heard;
        }

        public void OnEvent(EVENT_TYPE eventType, Component Sender, Object Param = null)
        {
            _heard.Add(_name);
        }
    }

    [Fact]
    public void EventManager_CallsInAddOrder_IgnoresUnheardTypes_RemoveEventDropsType()
    {
        var heard = new List<string>();
        EventManager.Instance.AddListener(EVENT_TYPE.GAME_INIT, new Listener("a", heard));
        EventManager.Instance.AddListener(EVENT_TYPE.GAME_INIT, new Listener("b", heard));

        EventManager.Instance.PostNotification(EVENT_TYPE.GAME_INIT, null);
        // GAME_END has no listeners here, so posting it adds nothing to the list.
        EventManager.Instance.PostNotification(EVENT_TYPE.GAME_END, null);
        Assert.Equal(new[] { "a", "b" }, heard);

        // RemoveEvent drops both listeners for the type at once, so the count stays at 2.
        EventManager.Instance.RemoveEvent(EVENT_TYPE.GAME_INIT);
        EventManager.Instance.PostNotification(EVENT_TYPE.GAME_INIT, null);
        Assert.Equal(2, heard.Count);
    }

    [Fact]
    public void SoundManager_PlaysNothingWhenMutedUnknownOrNegative_PassesEmptySlots()
    {
        // With slot 0 emptied, lookup by name still reaches click, so empty slots are passed over.
        SoundManager.Instance.AudioClips[0] = null;
        Assert.Contains("sound click", Printed(() => SoundManager.Instance.FindAndPlay("click")));

        SoundManager.Instance.Mute = true;
        Assert.Empty(Printed(() => SoundManager.Instance.FindAndPlay("click")));

        SoundManager.Instance.Mute = false;
        // An unknown name and a negative index print nothing, while index 1 plays click.
        Assert.Empty(Printed(() => SoundManager.Instance.FindAndPlay("missing")));
        Assert.Empty(Printed(() => SoundManager.Instance.PlayAt(-1)));
        Assert.Contains("sound click", Printed(() => SoundManager.Instance.PlayAt(1)));
    }

    [Fact]
    public void SceneManager_IgnoresNullScene()
    {
        Assert.Empty(Printed(() => SceneManager.GetInstance().ChangeScene(null)));
        // A zero-length wait prints no scene change, and Home stays loaded.
        Assert.DoesNotContain("scene", Play("wait 0"));
        Assert.Equal("Home", Application.loadedLevelName);
    }
}
