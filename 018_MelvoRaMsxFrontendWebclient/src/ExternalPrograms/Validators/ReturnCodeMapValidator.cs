/*
 * Validates one return-code mapping with three independent rules, and all of their failures are
 * reported together: a non-empty Description, a non-null ReturnCode, and a Meaning that a shared
 * predicate accepts.
 */
using FluentValidation;

namespace MelvoRa.Msx.Frontend.Webclient.ExternalPrograms.Validators
{
    internal class ReturnCodeMapValidator: AbstractValidator<TC.ReturnCodeMap>
    {
        public ReturnCodeMapValidator()
        {
            ClassLevelCascadeMode = CascadeMode.Continue;
            RuleLevelCascadeMode = CascadeMode.Stop;
                
            // Description:
            RuleFor(x => x.Description).NotEmpty().WithMessage(x =>$"[{x.ID}] '{nameof(TC.ReturnCodeMap.Description)}' cannot be empty");

            // ReturnCode:
            RuleFor(x => x.ReturnCode).NotNull().WithMessage(x =>$"[{x.ID}] '{nameof(TC.ReturnCodeMap.ReturnCode)}' cannot be null");

            // Meaning:
            RuleFor(x => x.Meaning).Must(TC.Root.ValidateReturnCodeMeaningType).WithMessage(x =>$"[{x.ID}] '{nameof(TC.ReturnCodeMap.Meaning)}' has invalid value");
        }
    }
}
