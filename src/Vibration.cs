using UnityEngine;

public static class Vibration {
    //la durata non e' regolabile con Handheld
    public static void Vibrate(long milliseconds) {
        Handheld.Vibrate();
    }
}
