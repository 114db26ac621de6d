/*
 * Runs the shared copy-to-location rules against ActionCopyToLocation objects.
 */
namespace MelvoRa.Msx.Frontend.Webclient.Actions.Validators
{
    using TC;

    internal class ActionCopyToLocationValidator : AbstractActionCopyToLocationValidator<ActionCopyToLocation>
    {
    }
}
