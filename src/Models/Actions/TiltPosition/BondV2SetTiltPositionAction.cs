/*
 * Builds a "SetTiltPosition" action whose integer argument is the position, passed on without any
 * range check.
 */
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;
using BondV2Control.Models.Json;

namespace BondV2Control.Models.Actions.TiltPosition;

public record BondV2SetTiltPositionAction : BondV2ActionBase
{
    public BondV2SetTiltPositionAction(int position)
        : base(Action: "SetTiltPosition", new BondV2IntFieldValueDto(position))
    {
    }
}
