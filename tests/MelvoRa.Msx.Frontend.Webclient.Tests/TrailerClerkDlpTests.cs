using System;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.ClerkModule;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.DataLeakagePrevention.Validator;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.TrailerDocuments.Validators;
using Microsoft.Extensions.Options;
using TC;
using Xunit;
using TokenType = ObjAccess.Root.TokenType;

public class TrailerClerkDlpTests
{
    /// <summary>
    /// Every call makes a new memory context, so entities from different tests never share a
    /// context.
    /// </summary>
    private static T Entity<T>() where T : SellenorDBEntityTC, new() =>
        TC.Poco.Services.CreateEntity<T>(TC.Poco.Services.CreateMemoryContext());

    [Fact]
    public void TrailerPositionPatternNeedsAKnownPatternType()
    {
        var pattern = Entity<TrailerPositionPattern>();
        pattern.DisplayName = "Footer";
        pattern.PatternType = (long)Root.TrailerPosPatType.ICURegEx;
        Assert.True(new TrailerPositionPatternValidator().Validate(pattern).IsValid);
        // With this type value the same pattern becomes invalid, so only the pattern type decides
        // the outcome here.
        pattern.PatternType = 99;
        Assert.False(new TrailerPositionPatternValidator().Validate(pattern).IsValid);
    }

    [Fact]
    public void VCardAttachmentNeedsItsFields()
    {
        var vcard = Entity<TrailerAttaVCard>();
        vcard.DisplayName = "Contact";
        vcard.AttachmentType = (long)Root.TrailerAttaType.VCard;
        vcard.Data = "BEGIN:VCARD";
        Assert.False(new TrailerAttachmentValidator().Validate(vcard).IsValid);
        // The field is created in the vCard's own context so that it can join the vCard's field
        // collection. Until it is added, the vCard with only its data fails validation.
        var field = TC.Poco.Services.CreateEntity<VCardField>(vcard.DBContext);
        field.DisplayName = "Name";
        field.FieldName = "FN";
        field.Text = "Anna Berg";
        vcard.DBContext.UpdateEntity(vcard);
        vcard.VCardFieldsAdd(new MelvoRa.Gemini.SellenorDBCollection<VCardField>(field));
        vcard.DBContext.UpdateEntity(field);
        Assert.True(new TrailerAttachmentValidator().Validate(vcard).IsValid);
    }

    [Fact]
    public void OnlySingleTenantUsersGetTheConfiguredAbsenceLimit()
    {
        var user = new User(null) { TokenType = TokenType.Single };
        var config = new WebClientConfiguration { ClerkConfiguration = new ClerkConfiguration { MaxAbsencesPerUser = 3 } };
        var limit = new SingleTenantAbsencePerUserCalculator(new Users(user), new Monitor(config));
        Assert.Equal(3, limit.MaxAbsencePerUser());
        user.TokenType = TokenType.Tenant;
        Assert.Throws<ExceptionBadTokenType>(() => limit.MaxAbsencePerUser());
    }

    [Fact]
    public void DlpErrorThresholdMayNotBeBelowWarningThreshold()
    {
        var threshold = Entity<DLPThresholdConfig>();
        threshold.WarningThreshold = 10;
        threshold.ErrorThreshold = 20;
        Assert.True(new DlpThresholdConfigValidator().Validate(threshold).IsValid);
        // Warning 10 with error 20 passes. Lowering the error threshold to 5, below the warning,
        // fails.
        threshold.ErrorThreshold = 5;
        Assert.False(new DlpThresholdConfigValidator().Validate(threshold).IsValid);
    }

    /// <summary>
    /// Returns the one given user with or without session data and always reports that a user is
    /// present.
    /// </summary>
    private class Users : ICurrentUserService
    {
        private readonly User _user;
        public Users(User user) => _user = user;
        public User GetCurrentUser() => _user;
        public User GetCurrentUser(SessionData session) => _user;
        public bool HasCurrentUser() => true;
    }

    /// <summary>
    /// Serves one fixed configuration under every name. OnChange registers nothing and returns
    /// null.
    /// </summary>
    private class Monitor : IOptionsMonitor<WebClientConfiguration>
    {
        public Monitor(WebClientConfiguration value) => CurrentValue = value;
        public WebClientConfiguration CurrentValue { get; }
        public WebClientConfiguration Get(string name) => CurrentValue;
        public IDisposable OnChange(Action<WebClientConfiguration, string> listener) => null;
    }
}
