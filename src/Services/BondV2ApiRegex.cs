/*
 * Generated regex pulling a hex id and up to two word segments from topics.
 */
using System.Text.RegularExpressions;

namespace BondV2Control.Services;

public static partial class BondV2ApiRegex
{
    [GeneratedRegex(@"^devices\/([a-f\d]*)\/?([\w]*)\/?([\w]*)", RegexOptions.NonBacktracking)]
    public static partial Regex BpupTopicDeviceRegex();
}
