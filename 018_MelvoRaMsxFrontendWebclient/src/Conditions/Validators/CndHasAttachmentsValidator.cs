/*
 * Adds no rules of its own, so CndHasAttachments conditions get only the base class's checks.
 */
using FluentValidation;

namespace MelvoRa.Msx.Frontend.Webclient.Conditions.Validators
{
    public class CndHasAttachmentsValidator : AbstractConditionValidator<TC.CndHasAttachments>
    {
        public CndHasAttachmentsValidator()
        {
        }
    }
}
