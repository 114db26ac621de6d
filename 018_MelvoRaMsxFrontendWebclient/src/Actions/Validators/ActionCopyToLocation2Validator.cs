/*
 * Runs the shared copy-to-location rules against ActionCopyToLocation2 objects.
 */
namespace MelvoRa.Msx.Frontend.Webclient.Actions.Validators
{
    using TC;

    internal class ActionCopyToLocation2Validator : AbstractActionCopyToLocationValidator<ActionCopyToLocation2>
    {
    }
}
