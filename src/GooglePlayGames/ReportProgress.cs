using System;
#if !UNITY_WP8
namespace GooglePlayGames
{
    delegate void ReportProgress(string id, double progress, Action<bool> callback);
}
#endif
