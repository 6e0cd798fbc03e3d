/*
 * Shows one shared loading screen with reference counting. The first Show builds it from the
 * factory, hides it, and caches its component and default opacity; every Show then counts up and
 * blocks input. Hide counts down, and only on reaching zero does it hide the screen, restore the
 * opacity and unblock input.
 */
using Svelto.Factories;
using Svelto.IoC;
using UnityEngine;

sealed class LoadingScreenController
{
    int _openCount;
    float _defaultOpacity;
    GameObject _screenObject;
    GenericLoadingScreen _loadingScreen;

    public LoadingScreenController()
    {
    }

    [Inject]
    internal InputBlockerService InputBlocker { private get; set; }

    [Inject]
    internal IGameObjectFactory ObjectFactory { private get; set; }

    public void Show(string screenName)
    {
        if (_screenObject == null)
        {
            _screenObject = ObjectFactory.Build(StringTable2.Decode(462400153));
            // The name is applied only when the screen is first built; names passed to later calls
            // are ignored.
            if (screenName != null)
            {
                _screenObject.name = screenName;
            }
            _screenObject.SetActive(false);
            _loadingScreen = _screenObject.GetComponent<GenericLoadingScreen>();
            _loadingScreen.text = StringTableBase<StringTable>.Instance.GetString(StringTable2.Decode(462400193));
            _defaultOpacity = _loadingScreen.BackgroundOpacity;
        }

        _openCount++;
        _screenObject.SetActive(true);
        InputBlocker.SetInputBlocked(true);
    }

    public void Hide()
    {
        // Example: Show, Show, Hide leaves the count at 1 and the screen visible; the next Hide
        // hides it.
        _openCount--;
        if (_openCount <= 0)
        {
            // An extra Hide is logged and the count is clamped to 0, so the next Show starts again
            // from 1.
            if (_openCount < 0)
            {
                Utility.Console.LogError(StringTable2.Decode(462395190), true);
                _openCount = 0;
            }
            _screenObject.SetActive(false);
            _loadingScreen.BackgroundOpacity = _defaultOpacity;
            InputBlocker.SetInputBlocked(false);
        }
    }

    public void MakeOpaque()
    {
        _loadingScreen.BackgroundOpacity = 1f;
    }
}
