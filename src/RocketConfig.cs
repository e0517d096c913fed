public class RocketConfig
{
    /// <summary>
    /// AppsFlyer dev key. A placeholder: the real key is not part of the project.
    /// </summary>
    public const string Appflyer_Dev_Key = "APPSFLYER_DEV_KEY";
}
