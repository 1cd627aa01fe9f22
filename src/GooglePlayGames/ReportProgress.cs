/*
 * Delegate that reports a double progress for an ID and answers through an Action<bool>.
 */
using System;

namespace GooglePlayGames
{
    internal delegate void ReportProgress(string id, double progress, Action<bool> callback);
}
