/*
 * Creates a new GameObject named Fader, adds a Fader to it, and gives it the scene, colour and
 * damping before setting start.
 */
using UnityEngine;
public static class Initiate {

    public static void Fade(string scene, Color col, float damp) {
       var init = new GameObject();
       init.name = "Fader";
       var fader = init.AddComponent<Fader>();
       fader.fadeDamp = damp;
       fader.fadeScene = scene;
       fader.fadeColor = col;
       fader.start = true;}
}
