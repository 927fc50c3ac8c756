/*
 * Static build settings: client version strings, server and card-content base addresses, feature
 * switches, and a server host and port. Unset flags default to false and resourcesVersion to 0.
 */
using UnityEngine;

public class BuildConfig
{
    public static string version = "2.85";
    public static string subVersion = "0";
    public static string latestVersion = "2.00";
    public static string url = "http://game.game-studio.example";
    public static string cardsBaseUrl = "http://cdn.game-studio.example/";
    public static int resourcesVersion;
    public static bool enableShatteredFates = true;
    public static bool enableTournament;
    public static bool enableDynamicTextures;

    public static bool enableKongregate;

    public static string jasmineServer = "203.0.113.10";
    public static int jasminePort = 9933;
}
