using UnityEngine;

// The engine's part only: the menu scene's objects, then frames until the loading screen is gone.
Platform platform = Platform.Instance;
GameObject menu = new GameObject("Menu");
menu.AddComponent<MenuPlayerprefs>();
menu.AddComponent<MenuBackController>();
menu.AddComponent<MenuUIController>();
while (!Platform.IsHaveshowFakeLoadingover)
{
    platform.gameObject.SendMessage("Update");
}
platform.gameObject.SendMessage("OnApplicationQuit");
