/*
 * These tests check webclient validators for jobs, conditions, password management, address lists,
 * word lists and PDF templates on entities in a memory context. New creates an entity through the
 * context and saves it at once, so validators that look at other entities, as the template-name
 * check does, can see it. Options is a fixed IOptionsMonitor whose configuration allows conditions
 * nested three deep. Each test changes one property and checks that the validation result flips.
 */
using System;
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Webclient.AddressLists.Validators;
using MelvoRa.Msx.Frontend.Webclient.Conditions.Validators;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Jobs.Validators;
using MelvoRa.Msx.Frontend.Webclient.PasswordManagers.Validators;
using MelvoRa.Msx.Frontend.Webclient.PdfCrypt.Validators;
using MelvoRa.Msx.Frontend.Webclient.WordLists.Validators;
using Microsoft.Extensions.Options;
using Xunit;

namespace MelvoRa.Msx.Frontend.Webclient.Tests
{
    [Collection("Gemini schemas")]
    public class JobsAndListsTests
    {
        /// <summary>
        /// xUnit creates a new instance of the class for each test, so every test starts with an
        /// empty context.
        /// </summary>
        private readonly SellenorDBContext _ctx = TC.Poco.Services.CreateMemoryContext();

        private T New<T>() where T : TC.SellenorDBEntityTC, new()
        {
            var entity = TC.Poco.Services.CreateEntity<T>(_ctx);
            _ctx.UpdateEntity(entity);
            return entity;
        }

        private class Options : IOptionsMonitor<WebClientConfiguration>
        {
            /// <summary>
            /// The same configuration object is returned on every read. Get ignores its name, and
            /// OnChange registers nothing.
            /// </summary>
            public WebClientConfiguration CurrentValue { get; } = new WebClientConfiguration { JobsConfiguration = new JobsConfiguration { MaxConditionsNesting = 3 } };
            public WebClientConfiguration Get(string name) => CurrentValue;
            public IDisposable OnChange(Action<WebClientConfiguration, string> listener) => null;
        }

        [Fact]
        public void JobNeedsSenderAndRecipientLists()
        {
            var validator = new JobHealthCheckerValidator(new Options());
            var job = New<TC.JobHealthChecker>();
            job.DisplayName = "health";
            // A job with only a name has no sender or recipient list, so it is refused.
            Assert.False(validator.Validate(job).IsValid);

            job.ECSLAMASen = New<TC.SLAMA>();
            job.ECSLAMARec = New<TC.SLAMA>();
            // Setting both lists is enough to make the job valid.
            Assert.True(validator.Validate(job).IsValid);
        }

        [Fact]
        public void CryptJobChecksProgramAndMailHandling()
        {
            var validator = new JobCryptIncomingValidator(new Options());
            var job = New<TC.JobCryptIncoming>();
            job.DisplayName = "crypt";
            job.ECSLAMASen = New<TC.SLAMA>();
            job.ECSLAMARec = New<TC.SLAMA>();
            job.ASCryptSuccess = New<TC.ActionSequence>();
            job.ASError = New<TC.ActionSequence>();
            // All links are set, so only the program, the method and MailHandling decide the
            // results below.
            job.Program = New<TC.EPPGP>();
            job.Method = (long)TC.Root.CryptMethod.PGPMIME;
            Assert.True(validator.Validate(job).IsValid);

            // With a PGP program, SMIME is refused.
            job.Method = (long)TC.Root.CryptMethod.SMIME;
            Assert.False(validator.Validate(job).IsValid);

            job.Method = (long)TC.Root.CryptMethod.PGPMIME;
            // The method is valid again, so the refusal comes from a MailHandling of 7 alone.
            job.MailHandling = 7;
            Assert.False(validator.Validate(job).IsValid);
        }

        [Fact]
        public void LogicalConditionChecksItsChildren()
        {
            var subject = New<TC.CndSubject>();
            var logical = New<TC.CndLogical>();
            // The logical condition's only child is a subject condition without a Value.
            logical.Conditions = new SellenorDBCollection<TC.ConditionBase>(subject);
            // The child's missing value makes the parent invalid, so validation reaches into
            // Conditions.
            Assert.False(new CndLogicalValidator().Validate(logical).IsValid);

            subject.Value = "invoice";
            Assert.True(new CndLogicalValidator().Validate(logical).IsValid);
        }

        [Fact]
        public void LogicalConditionChecksItsHasHeaderChildren()
        {
            var header = New<TC.CndHasHeader>();
            var logical = New<TC.CndLogical>();
            logical.Conditions = new SellenorDBCollection<TC.ConditionBase>(header);
            // A header condition without a Name likewise makes its parent invalid.
            Assert.False(new CndLogicalValidator().Validate(logical).IsValid);

            header.Name = "X-Spam-Flag";
            Assert.True(new CndLogicalValidator().Validate(logical).IsValid);
        }

        [Fact]
        public void PasswordManagementNeedsWhatItsUsageTakes()
        {
            var validator = new JobPasswordManagerValidator();
            var management = New<TC.PwdMgmtJob>();
            // PasswordManager and Generated both need GlobalConfig, and both fail while it is
            // unset.
            foreach (var usage in new[] { TC.Root.CompressPwdUsage.PasswordManager, TC.Root.CompressPwdUsage.Generated })
            {
                management.PasswordUsage = (long)usage;
                Assert.False(validator.Validate(management).IsValid, usage + " without a global configuration");
            }
            // GlobalConfig stays set from here on, so the failures in the next loop come only from
            // the missing Password.
            management.GlobalConfig = New<TC.PwdMgmt>();
            Assert.True(validator.Validate(management).IsValid);

            foreach (var usage in new[] { TC.Root.CompressPwdUsage.Literal, TC.Root.CompressPwdUsage.Variable })
            {
                management.PasswordUsage = (long)usage;
                // The usage is appended to the assertion message, so a failure names the case.
                Assert.False(validator.Validate(management).IsValid, usage + " without a password");
            }
            management.Password = "secret";
            Assert.True(validator.Validate(management).IsValid);
        }

        [Fact]
        public void AddressListPatternsMustBeWellFormed()
        {
            var list = New<TC.AddressList>();
            // A single well-formed line passes.
            list.Patterns = "04;a@b.example;;";
            Assert.True(new AddressListBaseValidator().Validate(list).IsValid);

            // The same valid line followed by "ab;c" fails, so every line is checked and not only
            // the first.
            list.Patterns = "04;a@b.example;;\nab;c";
            Assert.False(new AddressListBaseValidator().Validate(list).IsValid);
        }

        [Fact]
        public void AddressListNeedsPatternsOrChildren()
        {
            var list = New<TC.AddressList>();
            // A new AddressList has neither patterns nor children.
            Assert.False(new AddressListValidator().Validate(list).IsValid);

            list.Patterns = "04;a@b.example;;";
            Assert.True(new AddressListValidator().Validate(list).IsValid);
        }

        [Fact]
        public void AddressListWithChildrenNeedsNoPatterns()
        {
            var list = New<TC.AddressList>();
            list.Patterns = null;
            // A child list counts in place of patterns.
            list.ChildrenListAdd(new SellenorDBCollection<TC.AddressListBase>(New<TC.AddressListNamed>()));
            Assert.True(new AddressListValidator().Validate(list).IsValid);
        }

        [Fact]
        public void WordListNeedsPositiveWeight()
        {
            var list = New<TC.WordList>();
            list.DisplayName = "words";
            list.Patterns = "secret";
            list.Weight = 1;
            Assert.True(new WordListValidator().Validate(list).IsValid);

            // A weight of 1 passes and 0 fails, so the weight must be greater than zero.
            list.Weight = 0;
            Assert.False(new WordListValidator().Validate(list).IsValid);
        }

        [Fact]
        public void PdfCryptTemplateNameMustBeUnique()
        {
            // This first template takes the name "tpl" in the same context.
            New<TC.PdfCrypt2Tpl>().DisplayName = "tpl";
            var second = New<TC.PdfCrypt2Tpl>();
            second.DisplayName = "other";
            Assert.True(new PdfCryptTemplateValidator().Validate(second).IsValid);

            // Giving the second template the first one's name makes it invalid.
            second.DisplayName = "tpl";
            Assert.False(new PdfCryptTemplateValidator().Validate(second).IsValid);
        }

        [Fact]
        public void PdfCryptImageNeedsKnownFormat()
        {
            var image = New<TC.PdfCrypt2Image>();
            image.DisplayName = "logo";
            image.AttachmentName = "logo.png";
            image.Reference = "ref";
            image.ImageFormat = (long)TC.Root.TrailerImageFormat.PNG;
            Assert.True(new PdfCryptImageValidator().Validate(image).IsValid);

            // A raw format value of 9 is refused, while PNG passed.
            image.ImageFormat = 9;
            Assert.False(new PdfCryptImageValidator().Validate(image).IsValid);
        }
    }
}
