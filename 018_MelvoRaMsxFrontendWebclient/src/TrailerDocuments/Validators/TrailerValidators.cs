/*
 * Declares FluentValidation rule sets for trailer images, trailer position patterns and vCard
 * fields. Each validator keeps evaluating later rules after one fails, but stops a single rule
 * chain at its first failing check. The image validator applies shared rules to every image: a
 * unique display name, an attachment name and a reference. It then picks a block of size and type
 * rules by the exact runtime type, which is plain, personal or QR-code. The display-name check
 * relies on HasUniqueName, which returns the clashing object through an out parameter that the
 * message then reports.
 */
using FluentValidation;
using MelvoRa.Msx.Frontend.Webclient.Validation;
using TC;

namespace MelvoRa.Msx.Frontend.Webclient.TrailerDocuments.Validators
{
    public class TrailerImageValidator : AbstractValidator<TrailerImage>
    {
        public TrailerImageValidator()
        {
            // Continue runs every rule, so all problems are reported together. Stop ends a chain
            // early: a null AttachmentName, for example, gives only the NotNull message and not
            // the NotEmpty one as well.
            ClassLevelCascadeMode = FluentValidation.CascadeMode.Continue;
            RuleLevelCascadeMode = FluentValidation.CascadeMode.Stop;

            // Captured by both lambdas below. The message is built only after Must has failed, so
            // other then holds the clashing image found by that call.
            TrailerImage other = null;
            RuleFor(x => x)
                .Must(x => x.HasUniqueName(TrailerImage.MemberSchema.DisplayName ,out other))
                .WithMessage(x => $"[{x.ID}] Display name '{x.DisplayName}' is used in {other.ID} already");
 
            RuleFor(x => x.AttachmentName)
                .NotNull()
                .NotEmpty();
 
            RuleFor(x => x.Reference)
                .NotNull()
                .NotEmpty();
 
            // Exact type comparison, not an is check. Subclasses of TrailerImage do not match this
            // block, so only plain images need strictly positive size, height and width.
            When(
                x => x.GetType() == typeof(TrailerImage), () => {
                    RuleFor(x => x.Size)
                        .GreaterThan(0);
                    RuleFor(x => x.Height)
                        .GreaterThan(0);
                    RuleFor(x => x.Width)
                        .GreaterThan(0);
                }
            );
 
            When(
                x => x.GetType() == typeof(TrailerImagePersonal), () => {
                    // The cast depends on the When condition having matched the exact runtime
                    // type.
                    RuleFor(x => ((TrailerImagePersonal)x).FieldName)
                        .NotNull()
                        .NotEmpty();
                    // The enum is cast to long to compare it with the numeric TrailerImageType.
                    // The message shows both the enum name and its integer value.
                    RuleFor(x => x.TrailerImageType)
                        .Equal((long)Root.TrailerImgType.Personal)
                        .WithMessage(x => $"[{x.ID}] Personal images must have type {Root.TrailerImgType.Personal} ({(int)Root.TrailerImgType.Personal})");
                    RuleFor(x => ((TrailerImagePersonal)x).DefaultImage)
                        .NotNull()
                        .WithMessage(x => $"[{x.ID}] Personal images must have a default image assigned");
 
                    // Personal images may have size 0, unlike plain images, but they still need a
                    // positive height and width.
                    RuleFor(x => x.Size)
                        .GreaterThanOrEqualTo(0)
                        .WithMessage(x => $"[{x.ID}] Personal images must have a size greater than or equal to 0");
                    RuleFor(x => x.Height)
                        .GreaterThan(0)
                        .WithMessage(x => $"[{x.ID}] Personal images must have a height greater than 0");
                    RuleFor(x => x.Width)
                        .GreaterThan(0)
                        .WithMessage(x => $"[{x.ID}] Personal images must have a width greater than 0");
                }
            );
 
            When(
                x => x.GetType() == typeof(TrailerImageQRCode), () => {
                    RuleFor(x => x.TrailerImageType)
                        .Equal((long)Root.TrailerImgType.QRCode)
                        .WithMessage(x => $"[{x.ID}] QR-Code images must have type {Root.TrailerImgType.QRCode} ({(int)Root.TrailerImgType.QRCode})");
                    RuleFor(x => ((TrailerImageQRCode)x).ImageData)
                        .NotNull();
                    RuleFor(x => x.ImageFormat)
                        .Equal((long)Root.TrailerImageFormat.PNG)
                        .WithMessage(x => $"[{x.ID}] QR-Code images are always {Root.TrailerImageFormat.PNG} ({(int)Root.TrailerImageFormat.PNG})");
                    // QR-code images keep their content in ImageData, and Size, Height and Width
                    // must each be exactly 0.
                    RuleFor(x => x.Size)
                        .Equal(0);
                    RuleFor(x => x.Height)
                        .Equal(0);
                    RuleFor(x => x.Width)
                        .Equal(0);
                }
            );
        }
    }

    public class TrailerPositionPatternValidator : AbstractValidator<TrailerPositionPattern>
    {
        public TrailerPositionPatternValidator()
        {
            ClassLevelCascadeMode = FluentValidation.CascadeMode.Continue;
            RuleLevelCascadeMode = FluentValidation.CascadeMode.Stop;

            // Same out-parameter capture as in the image validator, here holding the conflicting
            // pattern.
            TrailerPositionPattern other = null;
            RuleFor(x => x)
                .Must(x => x.HasUniqueName(TrailerPositionPattern.MemberSchema.DisplayName ,out other))
                .WithMessage(x => $"[{x.ID}] Display name '{x.DisplayName}' is used in {other.ID} already");

            // Root.ValidateTrailerPosPatType serves as the predicate, and any PatternType it
            // rejects is named in the message.
            RuleFor(x => x.PatternType)
                .Must(Root.ValidateTrailerPosPatType)
                .WithMessage(x => $"[{x.ID}] Invalid pattern type {x.PatternType}");
        }
    }
}

namespace MelvoRa.Msx.Frontend.Webclient.TrailerDocuments.Validators
{
    internal class VCardFieldValidator
        : AbstractValidator<VCardField>
    {
        public VCardFieldValidator()
        {
            ClassLevelCascadeMode = FluentValidation.CascadeMode.Continue;
            RuleLevelCascadeMode = FluentValidation.CascadeMode.Stop;

            RuleFor(x => x.DisplayName)
                .NotNull()
                .NotEmpty();
            RuleFor(x => x.FieldName)
                .NotNull()
                .NotEmpty();
            RuleFor(x => x.Text)
                .NotNull()
                .NotEmpty();
            // VCard only has to be present; its contents are not checked here.
            RuleFor(x => x.VCard)
                .NotNull();

            // DefaultText is required only when UseDefault is true; otherwise it may be null or
            // empty.
            When(x => x.UseDefault, () => {
                RuleFor(x => x.DefaultText)
                    .NotNull()
                    .NotEmpty();
            });
        }
    }
}
