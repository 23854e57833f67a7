namespace BondV2Control.Models.Actions;

/// <summary>
/// A device action consists of an HTTP PUT call to <c>/v2/devices/:device_id/actions/:action_name</c>.
///
/// Descriptions taken from <see href="https://docs.bondhome.io/device-actions">Device Actions</see>, last access
/// 2023-09-02
/// </summary>
/// <remarks>
/// Constructor requires name of the action and its
/// JSON object as a string, e.g. <c>"{\"argument\": 1}"</c>
/// </remarks>
/// <param name="Action">HTTP endpoint to request with this action</param>
/// <param name="Content">JSON representation of an Bond's action object</param>
public abstract record BondV2ActionBase(string Action, string Content);
