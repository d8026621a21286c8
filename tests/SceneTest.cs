using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

// PlayerPrefs, Scroll.runBG, the store and the scripts' static events are shared.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from empty PlayerPrefs, a store that pays nothing and a still background, then
/// loads the example's scene.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        PlayerPrefs.DeleteAll();
        UnityPurchasing.paid = false;
        Scroll.runBG = 0;
    }

    protected static T Script<T>() where T : Component => GameObject.Find("Shop").GetComponent<T>();

    protected static string SpriteOf(string name)
    {
        GameObject o = GameObject.Find(name);
        return (o.GetComponent<SpriteRenderer>()?.sprite ?? o.GetComponent<Image>().sprite).name;
    }

    protected static string TextOf(string name) => GameObject.Find(name).GetComponent<Text>().text;

    protected static bool Shown(string name) => GameObject.Find(name).activeSelf;
}
