using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Webclient.Validation;
using FluentValidation;

namespace MelvoRa.Msx.Frontend.Webclient.NotificationTemplates.Validators;

/// <summary>
/// <see cref="AbstractValidator{T}" /> for <see cref="TC.NotificationTPL" />.
/// </summary>
public  class NotificationTemplateValidator
    : AbstractValidator<TC.NotificationTPL>
{
    /// <summary>
    /// Initializes a new instance of the <see cref="NotificationTemplateValidator" /> class.
    /// </summary>
    public NotificationTemplateValidator()
    {
        // Continue at class level means every rule below runs and all failures are reported
        // together; Stop at rule level ends a single rule chain at its first failing check.
        ClassLevelCascadeMode = CascadeMode.Continue;
        RuleLevelCascadeMode = CascadeMode.Stop;

        // Unique display name.
        TC.NotificationTPL? other = null;
        // Runs only for templates with a positive ID. The message reads "other", which the Must
        // call fills in, so the message must stay after Must in the chain.
        RuleFor(td => td)
            .Must(td => td.HasUniqueName(TC.NotificationTPL.MemberSchema.DisplayName, out other))
            .WithMessage(td => $"[{td.ID}] Display name '{td.DisplayName}' is used in {other!.ID} already")
            .When(td => td.ID > 0);
        
        // DisplayName must not be empty
        RuleFor(@not => @not.DisplayName)
            .NotNull()
            .NotEmpty();
        
        // Subject must not be empty
        RuleFor(@not => @not.Subject)
            .NotNull()
            .NotEmpty();
        
        // Body must not be empty
        RuleFor(@not => @not.Body)
            .NotNull()
            .NotEmpty();
        
        // Check NotificationType
        RuleFor(@not => @not.NotificationType)
            .NotNull()
            .Must(TC.Root.ValidateTemplateType)
            .WithMessage(@not => $"Notification type {@not.NotificationType} is invalid");

        // Check JobType
        RuleFor(@not => @not.JobType)
            .Must(TC.Root.ValidateJobTypes)
            .WithMessage(@not => $"Job type {@not.JobType} is invalid");
    }
}
