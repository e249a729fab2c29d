using UnityEngine;

public class Configuration {
   // add game URL here, or put in Google's Android Market, Apple's iTunes Store, or Amazon's App Store
   public static string androidGameURL = "https://play.google.com/store/apps/details?id=com.velrotix.RocketRegulation";
   public static string iosGameURL = "https://itunes.apple.com/app/id1128124158";
   public static string noAddIAP = "com.velrotix.rocketregulation.noads";
}
