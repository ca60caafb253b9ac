// Does the engine's part for the title scene: builds it, runs its frames, gives a tap and a click.
using System;
using UnityEngine;

var title = new GameObject("title").AddComponent<Renderer>();
title.gameObject.AddComponent<TitleKaitenScript>();
var sound = new GameObject("titleClickSound").AddComponent<AudioSource>();
sound.clip = new AudioClip("titleClick");
var loading = new GameObject("remains_loadGamen").AddComponent<GUITexture>();
loading.enabled = false;
new GameObject("titleLogo").AddComponent<titleLogo>();

// The first frame runs every script's Start, then one Update, before any input, because a frame
// starts unstarted scripts first.
Engine.Frame();
Engine.SetTouches(new Touch { fingerId = 0, position = new Vector2(400, 640), phase = TouchPhase.Began });
// At the default frame length of 1/60 s this is 18 frames, and the touch given above reaches only
// the first of them.
Engine.Run(0.3f);
Console.WriteLine($"After the tap the screen shows {Engine.Shown.Count} menu buttons");
// Picks the first button of the next OnGUI pass, which the following Frame call runs.
Engine.ClickAt(0);
Engine.Frame();
Engine.Run(5f);

Console.WriteLine($"Title hidden: {!title.enabled}");
Console.WriteLine($"Click sounds played: {sound.playedClips.Count}");
Console.WriteLine($"Loading texture shown: {loading.enabled}");
Console.WriteLine($"Title z rotation when the level loaded: {title.transform.eulerAngles.z:0.00} degrees");
Console.WriteLine($"Level loaded: {Application.loadedLevelName}");
