/*
 * Checks 64-bit integers against the nested enums and registers class schemas with a
 * caller-supplied schema set. Each Validate method first rejects any value outside the 32-bit int
 * range. It then narrows the value to int and asks Enum.IsDefined whether that number is a named
 * member of one enum, so the answer is always true or false. RegisterSchema reads the static
 * ClassSchema of each listed class and passes it to the set, holding one static lock for the whole
 * list. The validators read no shared state, and RegisterSchemaLock is the only static field.
 */
using MelvoRa.Gemini;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;

namespace TC
{
/// <summary>
/// Contains only static methods, one static lock field and nested enums. Code outside the class
/// reaches the enums as Root.Name, and the validators depend only on their argument.
/// </summary>
public class Root
{
    
    /// <summary>
    /// Takes a long so that a caller holding a 64-bit value does not have to narrow it first. For
    /// these enums Enum.IsDefined gets an int that matches their underlying type, so the method
    /// cannot throw for any input and reports validity only through its return value.
    /// </summary>
    public static Boolean ValidateAVAPIResults(long value)
    {
        // The range test has to run before the cast. An unchecked cast keeps only the low 32 bits,
        // so 4294967303 (2^32 + 7) would narrow to 7 and pass as a defined member. In a checked
        // context the same cast would throw instead. Values from -2147483648 to 2147483647 pass
        // through unchanged.
        if (value > int.MaxValue || value < int.MinValue)
        {
            // A value outside the int range gets the same false as an in-range number that has no
            // member, so the caller cannot tell the two cases apart.
            return false;
        }
    
        // Enum.IsDefined compares the boxed int with the named values only. Here 0, 7, 8, 17 and
        // 18 return true, and 1 through 6 or 9 through 16 return false. The boxed value must have
        // the enum's underlying type, which is int for every enum in this class because none
        // declares another.
        return Enum.IsDefined(typeof(AVAPIResults), (int)value);
    }
    
    public static Boolean ValidateActionType(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // The members run without gaps from 0 to 24, so exactly those 25 values pass. For example,
        // -1 and 25 both return false.
        return Enum.IsDefined(typeof(ActionType), (int)value);
    }
    
    public static Boolean ValidateAdminTemplateType(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts the contiguous run 0 through 26, which is 27 members. An input of 27 returns
        // false.
        return Enum.IsDefined(typeof(AdminTemplateType), (int)value);
    }
    
    public static Boolean ValidateAppendType(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0, 1 and 2. An input of 3 or any negative number returns false.
        return Enum.IsDefined(typeof(AppendType), (int)value);
    }
    
    public static Boolean ValidateBridgeReplaceAttaMethod(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Passes only 0, 1 or 2, matching the three declared members.
        return Enum.IsDefined(typeof(BridgeReplaceAttaMethod), (int)value);
    }
    
    public static Boolean ValidateBridgeWriteBody(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Values 0 to 2 inclusive are defined. Anything else returns false, including negative
        // input that passed the range guard.
        return Enum.IsDefined(typeof(BridgeWriteBody), (int)value);
    }
    
    public static Boolean ValidateBridgeWriteBodyExcerpt(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts the same numbers as the two validators above, 0 to 2, but checks them against
        // its own enum type.
        return Enum.IsDefined(typeof(BridgeWriteBodyExcerpt), (int)value);
    }
    
    public static Boolean ValidateBridgeWriteTnefMail(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0, 1 or 2. The range guard above still decides the result for inputs beyond int,
        // such as 4294967296, which would otherwise narrow to 0.
        return Enum.IsDefined(typeof(BridgeWriteTnefMail), (int)value);
    }
    
    public static Boolean ValidateCOND_CONTENTOP(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // The members start at 1, so 0 returns false, even though 0 is what an unset field of this
        // enum holds. Values 1 through 12 pass.
        return Enum.IsDefined(typeof(COND_CONTENTOP), (int)value);
    }
    
    public static Boolean ValidateCOND_LOGICALOP(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Only 1 and 2 are defined. Both 0 and 3 return false.
        return Enum.IsDefined(typeof(COND_LOGICALOP), (int)value);
    }
    
    public static Boolean ValidateCOND_PRIORITY(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 through 4, one value for each of the five declared members.
        return Enum.IsDefined(typeof(COND_PRIORITY), (int)value);
    }
    
    public static Boolean ValidateCOND_RELATIONOP(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 1 through 7. An input of 0 is rejected because the enum has no zero member.
        return Enum.IsDefined(typeof(COND_RELATIONOP), (int)value);
    }
    
    public static Boolean ValidateCfgManip_Action(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 through 3.
        return Enum.IsDefined(typeof(CfgManip_Action), (int)value);
    }
    
    public static Boolean ValidateCompairType(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0, 1 and 2.
        return Enum.IsDefined(typeof(CompairType), (int)value);
    }
    
    public static Boolean ValidateCompressPwdUsage(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 through 4 and also 99. Values 5 to 98 fall in the gap and return false, so no
        // single range test gives the same answer.
        return Enum.IsDefined(typeof(CompressPwdUsage), (int)value);
    }
    
    public static Boolean ValidateCompressionEncMethod(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Only 0 and 1 pass.
        return Enum.IsDefined(typeof(CompressionEncMethod), (int)value);
    }
    
    public static Boolean ValidateCompressionLevel(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // The defined values are 0, 1, 3, 5, 7 and 9. Even numbers other than 0 are rejected, so 2
        // returns false while 3 returns true.
        return Enum.IsDefined(typeof(CompressionLevel), (int)value);
    }
    
    public static Boolean ValidateCompressionMethod(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts only 0, 8, 9, 12, 14, 19 and 98. Inputs 1 through 7 return false, and so do 10,
        // 11, 13 and 15 through 18.
        return Enum.IsDefined(typeof(CompressionMethod), (int)value);
    }

    public static Boolean ValidateConfigTagKey(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }

        // Accepts 0 through 13, a contiguous run of fourteen members.
        return Enum.IsDefined(typeof(ConfigTagKey), (int)value);
    }

    public static Boolean ValidateConfigType(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }

        // Accepts 0 through 3.
        return Enum.IsDefined(typeof(ConfigType), (int)value);
    }

    public static Boolean ValidateConversionPreferences(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 through 2.
        return Enum.IsDefined(typeof(ConversionPreferences), (int)value);
    }
    
    public static Boolean ValidateConvertedEmailContent(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 through 3.
        return Enum.IsDefined(typeof(ConvertedEmailContent), (int)value);
    }
    
    public static Boolean ValidateCopyToMbxCustomFolderType(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 or 1.
        return Enum.IsDefined(typeof(CopyToMbxCustomFolderType), (int)value);
    }
    
    public static Boolean ValidateCopyToMbxReplaceMethod(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 through 2.
        return Enum.IsDefined(typeof(CopyToMbxReplaceMethod), (int)value);
    }
    
    public static Boolean ValidateCreditCardMatchType(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 through 2.
        return Enum.IsDefined(typeof(CreditCardMatchType), (int)value);
    }
    
    public static Boolean ValidateCreditCardPenalty(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 or 1.
        return Enum.IsDefined(typeof(CreditCardPenalty), (int)value);
    }
    
    public static Boolean ValidateCryptAction(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 through 2.
        return Enum.IsDefined(typeof(CryptAction), (int)value);
    }
    
    public static Boolean ValidateCryptCertificateIdentifier(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 through 2.
        return Enum.IsDefined(typeof(CryptCertificateIdentifier), (int)value);
    }
    
    public static Boolean ValidateCryptEncAlg(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 through 10, a contiguous run of eleven members. An input of 11 returns false.
        return Enum.IsDefined(typeof(CryptEncAlg), (int)value);
    }
    
    public static Boolean ValidateCryptInMode(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 through 2.
        return Enum.IsDefined(typeof(CryptInMode), (int)value);
    }
    
    public static Boolean ValidateCryptMethod(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 through 2.
        return Enum.IsDefined(typeof(CryptMethod), (int)value);
    }
    
    public static Boolean ValidateCryptOutMode(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0, 1, 2 and 99. For example, 3 returns false while 99 returns true.
        return Enum.IsDefined(typeof(CryptOutMode), (int)value);
    }
    
    public static Boolean ValidateCryptReport(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 through 2.
        return Enum.IsDefined(typeof(CryptReport), (int)value);
    }
    
    public static Boolean ValidateCryptSigAlg(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 through 7.
        return Enum.IsDefined(typeof(CryptSigAlg), (int)value);
    }
    
    public static Boolean ValidateDLPAnalyseActionType(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 through 3.
        return Enum.IsDefined(typeof(DLPAnalyseActionType), (int)value);
    }
    
    public static Boolean ValidateDLPCriteriaMean(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // The members start at 10, so only 10 through 13 pass. Inputs 0 to 9 return false.
        return Enum.IsDefined(typeof(DLPCriteriaMean), (int)value);
    }
    
    public static Boolean ValidateDLPCriteriaMeanAtta(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Only 10 and 11 pass. Inputs 0 and 12 return false.
        return Enum.IsDefined(typeof(DLPCriteriaMeanAtta), (int)value);
    }
    
    public static Boolean ValidateDLPCriteriaPerDay(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 through 4. None of these numbers overlaps the 10 to 13 accepted two methods
        // above, so a value valid for one of the two enums fails the other.
        return Enum.IsDefined(typeof(DLPCriteriaPerDay), (int)value);
    }
    
    public static Boolean ValidateDLPCriteriaPerDayAtta(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Only 0 and 1 pass.
        return Enum.IsDefined(typeof(DLPCriteriaPerDayAtta), (int)value);
    }
    
    public static Boolean ValidateDLPCriteriaType(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 1 through 6. An input of 0 is rejected.
        return Enum.IsDefined(typeof(DLPCriteriaType), (int)value);
    }

    public static Boolean ValidateDataProtectionMethod(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }

        // Only 1 and 2 pass. An input of 0 is rejected.
        return Enum.IsDefined(typeof(DataProtectionMethod), (int)value);
    }

    public static Boolean ValidateDatabaseType(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }

        // Accepts 0 through 4.
        return Enum.IsDefined(typeof(DatabaseType), (int)value);
    }

    public static Boolean ValidateDelete(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }

        // Accepts 0 through 3.
        return Enum.IsDefined(typeof(Delete), (int)value);
    }

    public static Boolean ValidateDkimBodySelection(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 or 1.
        return Enum.IsDefined(typeof(DkimBodySelection), (int)value);
    }
    
    public static Boolean ValidateDkimCanonicalization(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 or 1.
        return Enum.IsDefined(typeof(DkimCanonicalization), (int)value);
    }
    
    public static Boolean ValidateDkimVerification(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 through 2, the same numbers as the validator for the enum with identical
        // member names further down.
        return Enum.IsDefined(typeof(DkimVerification), (int)value);
    }
    
    public static Boolean ValidateEWSExchangeVersion(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 through 7.
        return Enum.IsDefined(typeof(EWSExchangeVersion), (int)value);
    }
    
    public static Boolean ValidateEWSScanItemPropertyType(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 through 5.
        return Enum.IsDefined(typeof(EWSScanItemPropertyType), (int)value);
    }
    
    public static Boolean ValidateEWSScanItemType(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Only 0 and the single bits 1, 2, 4, 8, 16 and 32 pass. A combined value such as 3
        // returns false, because IsDefined does not split a [Flags] value into its bits.
        return Enum.IsDefined(typeof(EWSScanItemType), (int)value);
    }
    
    public static Boolean ValidateEWSScanMbxType(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 and the single bits 1 through 64. A combination such as 3, or 127 with every
        // bit set, returns false.
        return Enum.IsDefined(typeof(EWSScanMbxType), (int)value);
    }
    
    public static Boolean ValidateEWSScanMode(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 through 2.
        return Enum.IsDefined(typeof(EWSScanMode), (int)value);
    }
    
    public static Boolean ValidateEWSScanType(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 through 3.
        return Enum.IsDefined(typeof(EWSScanType), (int)value);
    }
    
    public static Boolean ValidateEmailBodyType(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 through 3.
        return Enum.IsDefined(typeof(EmailBodyType), (int)value);
    }
    
    public static Boolean ValidateEventlogActionLevel(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 through 2.
        return Enum.IsDefined(typeof(EventlogActionLevel), (int)value);
    }
    
    public static Boolean ValidateEventlogLevel(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Only the even values from 0 to 8 are defined. An input of 3 returns false, while 4
        // returns true.
        return Enum.IsDefined(typeof(EventlogLevel), (int)value);
    }
    
    public static Boolean ValidateExcerptModeCoRE(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 through 2.
        return Enum.IsDefined(typeof(ExcerptModeCoRE), (int)value);
    }
    
    public static Boolean ValidateExcerptTypeCoRE(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 through 4.
        return Enum.IsDefined(typeof(ExcerptTypeCoRE), (int)value);
    }
    
    public static Boolean ValidateExtensionType(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0, 1 and 3. An input of 2 returns false.
        return Enum.IsDefined(typeof(ExtensionType), (int)value);
    }
    
    public static Boolean ValidateFileHashType(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 or 1.
        return Enum.IsDefined(typeof(FileHashType), (int)value);
    }
    
    public static Boolean ValidateFileNamePatternType(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 or 1.
        return Enum.IsDefined(typeof(FileNamePatternType), (int)value);
    }
    
    public static Boolean ValidateFingerPrintSpecialType(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // The enum has a single member with value 0, so 0 is the only value that passes.
        return Enum.IsDefined(typeof(FingerPrintSpecialType), (int)value);
    }

    public static Boolean ValidateGnuPGVersion(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }

        // Accepts 0 through 2.
        return Enum.IsDefined(typeof(GnuPGVersion), (int)value);
    }

    public static Boolean ValidateHTMLContentType(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 through 2.
        return Enum.IsDefined(typeof(HTMLContentType), (int)value);
    }
    
    public static Boolean ValidateHeaderExtraction(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 through 3.
        return Enum.IsDefined(typeof(HeaderExtraction), (int)value);
    }

    public static Boolean ValidateIncomingHandling(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }

        // Accepts 0 through 2.
        return Enum.IsDefined(typeof(IncomingHandling), (int)value);
    }

    public static Boolean ValidateInjectionTarget(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 through 3.
        return Enum.IsDefined(typeof(InjectionTarget), (int)value);
    }
    
    public static Boolean ValidateInsertingClass(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 1 through 3. An input of 0 returns false.
        return Enum.IsDefined(typeof(InsertingClass), (int)value);
    }
    
    public static Boolean ValidateItemAction(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 through 3.
        return Enum.IsDefined(typeof(ItemAction), (int)value);
    }
    
    public static Boolean ValidateItemType(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 through 2.
        return Enum.IsDefined(typeof(ItemType), (int)value);
    }
    
    public static Boolean ValidateJobAction(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 through 2.
        return Enum.IsDefined(typeof(JobAction), (int)value);
    }
    
    public static Boolean ValidateJobErrorAction(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 through 2.
        return Enum.IsDefined(typeof(JobErrorAction), (int)value);
    }
    
    public static Boolean ValidateJobResult(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 through 6.
        return Enum.IsDefined(typeof(JobResult), (int)value);
    }

    public static Boolean ValidateJobTypes(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }

        // Accepts three separate runs: 0 to 76, 1001 to 1022 and 2001 to 2008. For example, 77 and
        // 1000 return false, while 1001 returns true.
        return Enum.IsDefined(typeof(JobTypes), (int)value);
    }

    public static Boolean ValidateJournalingType(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 or 1.
        return Enum.IsDefined(typeof(JournalingType), (int)value);
    }
    
    public static Boolean ValidateLNDAttachmentDependency(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 1 through 3. An input of 0 returns false.
        return Enum.IsDefined(typeof(LNDAttachmentDependency), (int)value);
    }
    
    public static Boolean ValidateLNDBoolWith1and2(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Only 1 and 2 pass. An input of 0 returns false.
        return Enum.IsDefined(typeof(LNDBoolWith1and2), (int)value);
    }
    
    public static Boolean ValidateLNDFieldType(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts exactly ten scattered values: 1, 3, 25, 768, 769, 1024, 1025, 1280, 1281 and
        // 1282. For example, 2 and 770 return false.
        return Enum.IsDefined(typeof(LNDFieldType), (int)value);
    }
    
    public static Boolean ValidateLNDJobIsCritical(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 through 2.
        return Enum.IsDefined(typeof(LNDJobIsCritical), (int)value);
    }
    
    public static Boolean ValidateLNDLazyRuleEvaluation(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 through 2.
        return Enum.IsDefined(typeof(LNDLazyRuleEvaluation), (int)value);
    }
    
    public static Boolean ValidateLNDLogLevel(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 through 9.
        return Enum.IsDefined(typeof(LNDLogLevel), (int)value);
    }
    
    public static Boolean ValidateLNDOperatingSystem(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 2, 8, 32, 128 and 65535. A sum such as 10 (2 + 8) is not a named member and
        // returns false, and so does 0.
        return Enum.IsDefined(typeof(LNDOperatingSystem), (int)value);
    }
    
    public static Boolean ValidateLNDRuleErrorBehavior(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 through 2.
        return Enum.IsDefined(typeof(LNDRuleErrorBehavior), (int)value);
    }
    
    public static Boolean ValidateLNDRuleEvaluationMode(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0, 1 and 3. An input of 2 returns false.
        return Enum.IsDefined(typeof(LNDRuleEvaluationMode), (int)value);
    }
    
    public static Boolean ValidateLNDRuleRelation(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Only 1 and 2 pass.
        return Enum.IsDefined(typeof(LNDRuleRelation), (int)value);
    }

    public static Boolean ValidateLicenseType(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }

        // Accepts 0 through 4.
        return Enum.IsDefined(typeof(LicenseType), (int)value);
    }

    public static Boolean ValidateLocFlags(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 and the single bits 1 through 64. An input of 9 (1 + 8) returns false even
        // though both of its bits are named.
        return Enum.IsDefined(typeof(LocFlags), (int)value);
    }
    
    public static Boolean ValidateLocResults(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 through 9.
        return Enum.IsDefined(typeof(LocResults), (int)value);
    }
    
    public static Boolean ValidateLocSumCollectType(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 through 3.
        return Enum.IsDefined(typeof(LocSumCollectType), (int)value);
    }

    public static Boolean ValidateLocationType(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }

        // Accepts -1 and 0 through 11. The negative member lies inside the int range, so the guard
        // lets it through and IsDefined finds it.
        return Enum.IsDefined(typeof(LocationType), (int)value);
    }

    public static Boolean ValidateLogLevel(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }

        // Accepts 0 through 3.
        return Enum.IsDefined(typeof(LogLevel), (int)value);
    }

    public static Boolean ValidateMemberType(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 through 23 and 100. Inputs 24 to 99 return false.
        return Enum.IsDefined(typeof(MemberType), (int)value);
    }
    
    public static Boolean ValidateNotificationFrequency(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 or 1.
        return Enum.IsDefined(typeof(NotificationFrequency), (int)value);
    }
    
    public static Boolean ValidateNotificationInlineFallback(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 or 1.
        return Enum.IsDefined(typeof(NotificationInlineFallback), (int)value);
    }
    
    public static Boolean ValidateNotificationMode(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 1 through 3. An input of 0 returns false.
        return Enum.IsDefined(typeof(NotificationMode), (int)value);
    }
    
    public static Boolean ValidateNotificationReason(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Only 0 and 1 pass. With just these two members, every combination of their bits is
        // itself a named value.
        return Enum.IsDefined(typeof(NotificationReason), (int)value);
    }
    
    public static Boolean ValidateNotificationRecipient(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 1 through 8. An input of 0 returns false.
        return Enum.IsDefined(typeof(NotificationRecipient), (int)value);
    }

    public static Boolean ValidatePGPClientHandling(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }

        // Accepts 0 through 4.
        return Enum.IsDefined(typeof(PGPClientHandling), (int)value);
    }

    public static Boolean ValidatePGPHeaderHandling(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }

        // Accepts 0 through 2.
        return Enum.IsDefined(typeof(PGPHeaderHandling), (int)value);
    }

    public static Boolean ValidatePasswordEntryFlags(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0, 1, 2, 4 and 8. A combination such as 3 or 15 returns false.
        return Enum.IsDefined(typeof(PasswordEntryFlags), (int)value);
    }
    
    public static Boolean ValidatePdfAnnotation(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0, 1, 2 and 4. Inputs 5 and 7 return false.
        return Enum.IsDefined(typeof(PdfAnnotation), (int)value);
    }
    
    public static Boolean ValidatePdfCrypt2BodyType(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts only 0, 1 and 42. Inputs 2 through 41 return false.
        return Enum.IsDefined(typeof(PdfCrypt2BodyType), (int)value);
    }
    
    public static Boolean ValidatePdfCrypt2EncAlg(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 through 2.
        return Enum.IsDefined(typeof(PdfCrypt2EncAlg), (int)value);
    }
    
    public static Boolean ValidatePdfCrypt2SigAlg(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // The only member is 0, so no other value passes.
        return Enum.IsDefined(typeof(PdfCrypt2SigAlg), (int)value);
    }
    
    public static Boolean ValidatePdfEditRestriction(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 through 2.
        return Enum.IsDefined(typeof(PdfEditRestriction), (int)value);
    }
    
    public static Boolean ValidatePermission(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts -1 through 2. An input of -2 returns false.
        return Enum.IsDefined(typeof(Permission), (int)value);
    }
    
    public static Boolean ValidateProcessedEMailType(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 1 through 3. An input of 0 returns false.
        return Enum.IsDefined(typeof(ProcessedEMailType), (int)value);
    }
    
    public static Boolean ValidateProductTypes(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 1 through 4. An input of 0 returns false.
        return Enum.IsDefined(typeof(ProductTypes), (int)value);
    }
    
    public static Boolean ValidateProgramIcons(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 1 through 192 without gaps. Both 0 and 193 return false.
        return Enum.IsDefined(typeof(ProgramIcons), (int)value);
    }
    
    public static Boolean ValidateProxySettings(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 through 3.
        return Enum.IsDefined(typeof(ProxySettings), (int)value);
    }

    public static Boolean ValidatePstFormatType(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }

        // Accepts 1 through 3. An input of 0 returns false.
        return Enum.IsDefined(typeof(PstFormatType), (int)value);
    }

    public static Boolean ValidatePwdMgmtGenType(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 through 2.
        return Enum.IsDefined(typeof(PwdMgmtGenType), (int)value);
    }
    
    public static Boolean ValidatePwdMgmtRetention(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 through 3.
        return Enum.IsDefined(typeof(PwdMgmtRetention), (int)value);
    }
    
    public static Boolean ValidatePwdMgmtTagId(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Only 6 and 7 pass. Inputs 0 through 5 return false.
        return Enum.IsDefined(typeof(PwdMgmtTagId), (int)value);
    }
    
    public static Boolean ValidateQuarantineMailActionFlags(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 1, 2, 4 and 7. The value 7 passes because it is a named member, but 3, 5, 6 and
        // 0 return false.
        return Enum.IsDefined(typeof(QuarantineMailActionFlags), (int)value);
    }
    
    public static Boolean ValidateQuarantineMailBehavior(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 through 2.
        return Enum.IsDefined(typeof(QuarantineMailBehavior), (int)value);
    }
    
    public static Boolean ValidateQuarantineViewDirection(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0, 1 and 2. The combined value 3 returns false.
        return Enum.IsDefined(typeof(QuarantineViewDirection), (int)value);
    }
    
    public static Boolean ValidateRemoteTest(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 1 through 6. An input of 0 returns false.
        return Enum.IsDefined(typeof(RemoteTest), (int)value);
    }
    
    public static Boolean ValidateReturnCodeMeaningType(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 through 7.
        return Enum.IsDefined(typeof(ReturnCodeMeaningType), (int)value);
    }
    
    public static Boolean ValidateReviewStatus(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 through 3.
        return Enum.IsDefined(typeof(ReviewStatus), (int)value);
    }

    public static Boolean ValidateSPCheckinType(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }

        // Accepts 0 through 3.
        return Enum.IsDefined(typeof(SPCheckinType), (int)value);
    }

    public static Boolean ValidateSPFileExistsAction(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }

        // Accepts 0 through 6.
        return Enum.IsDefined(typeof(SPFileExistsAction), (int)value);
    }

    public static Boolean ValidateSPPredicate(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }

        // Accepts 0 or 1.
        return Enum.IsDefined(typeof(SPPredicate), (int)value);
    }

    public static Boolean ValidateSafeIntervalType(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }

        // Accepts 0 or 1.
        return Enum.IsDefined(typeof(SafeIntervalType), (int)value);
    }

    public static Boolean ValidateSandboxOperationMode(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 through 3.
        return Enum.IsDefined(typeof(SandboxOperationMode), (int)value);
    }
    
    public static Boolean ValidateSandboxTargetURL(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 through 3.
        return Enum.IsDefined(typeof(SandboxTargetURL), (int)value);
    }
    
    public static Boolean ValidateSavapi2ApcMode(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Only 1 and 2 pass. An input of 0 returns false.
        return Enum.IsDefined(typeof(Savapi2ApcMode), (int)value);
    }
    
    public static Boolean ValidateScanCollectionMode(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 or 1.
        return Enum.IsDefined(typeof(ScanCollectionMode), (int)value);
    }
    
    public static Boolean ValidateSenderMailbox(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0, 1, 2 and 4. The combined value 6 returns false.
        return Enum.IsDefined(typeof(SenderMailbox), (int)value);
    }
    
    public static Boolean ValidateSmimeEncPadding(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 or 1.
        return Enum.IsDefined(typeof(SmimeEncPadding), (int)value);
    }
    
    public static Boolean ValidateSmimeSigPadding(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 or 1.
        return Enum.IsDefined(typeof(SmimeSigPadding), (int)value);
    }
    
    public static Boolean ValidateSmtpSecurity(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 through 4.
        return Enum.IsDefined(typeof(SmtpSecurity), (int)value);
    }
    
    public static Boolean ValidateSophosSXLRiskLevel(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 through 2.
        return Enum.IsDefined(typeof(SophosSXLRiskLevel), (int)value);
    }
    
    public static Boolean ValidateSpamCritRes(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 through 4.
        return Enum.IsDefined(typeof(SpamCritRes), (int)value);
    }
    
    public static Boolean ValidateSpamCritTypes(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Only 1 and 2 pass. An input of 0 returns false.
        return Enum.IsDefined(typeof(SpamCritTypes), (int)value);
    }
    
    public static Boolean ValidateSpecialAddressList(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0, 1 and 3 through 12. An input of 2 returns false.
        return Enum.IsDefined(typeof(SpecialAddressList), (int)value);
    }
    
    public static Boolean ValidateSpfVerification(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 through 2, the same numbers as the earlier validator for the enum with
        // identical member names.
        return Enum.IsDefined(typeof(SpfVerification), (int)value);
    }

    public static Boolean ValidateStatisticsResults(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }

        // Accepts 0 through 16 and 19 through 64. Inputs 17 and 18 return false.
        return Enum.IsDefined(typeof(StatisticsResults), (int)value);
    }

    public static Boolean ValidateStoreTypes(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }

        // Accepts 0 through 2.
        return Enum.IsDefined(typeof(StoreTypes), (int)value);
    }

    public static Boolean ValidateSyncStatusType(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }

        // Accepts 0 through 5.
        return Enum.IsDefined(typeof(SyncStatusType), (int)value);
    }

    public static Boolean ValidateSynchronizationMode(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }

        // Accepts 0, 1, 2 and 4. A combination such as 3 or 7 returns false.
        return Enum.IsDefined(typeof(SynchronizationMode), (int)value);
    }

    public static Boolean ValidateSystemErrorType(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }

        // Only 1 and 2 pass. An input of 0 returns false.
        return Enum.IsDefined(typeof(SystemErrorType), (int)value);
    }

    public static Boolean ValidateTemplateType(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }

        // Accepts 0 through 4 and 6 through 21. An input of 5 returns false.
        return Enum.IsDefined(typeof(TemplateType), (int)value);
    }

    public static Boolean ValidateTextFilter(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }

        // Accepts 0 through 2.
        return Enum.IsDefined(typeof(TextFilter), (int)value);
    }

    public static Boolean ValidateTimeIntervals(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }

        // The only member is 0, so that is the single value that passes.
        return Enum.IsDefined(typeof(TimeIntervals), (int)value);
    }

    public static Boolean ValidateTimeWindow(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }

        // Accepts 0 through 2.
        return Enum.IsDefined(typeof(TimeWindow), (int)value);
    }

    public static Boolean ValidateTimerTypes(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }

        // Accepts 0 through 4.
        return Enum.IsDefined(typeof(TimerTypes), (int)value);
    }

    public static Boolean ValidateTrailerAttaType(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }

        // Accepts 0 through 2.
        return Enum.IsDefined(typeof(TrailerAttaType), (int)value);
    }

    public static Boolean ValidateTrailerImageFormat(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }

        // Accepts 0 through 2.
        return Enum.IsDefined(typeof(TrailerImageFormat), (int)value);
    }

    public static Boolean ValidateTrailerImgType(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }

        // Accepts 0 through 2.
        return Enum.IsDefined(typeof(TrailerImgType), (int)value);
    }

    public static Boolean ValidateTrailerPlaceholderDelim(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }

        // Accepts 0 through 2.
        return Enum.IsDefined(typeof(TrailerPlaceholderDelim), (int)value);
    }

    public static Boolean ValidateTrailerPlaceholderRepl(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }

        // Accepts 0 through 2.
        return Enum.IsDefined(typeof(TrailerPlaceholderRepl), (int)value);
    }

    public static Boolean ValidateTrailerPosPatType(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }

        // Accepts 0 through 3.
        return Enum.IsDefined(typeof(TrailerPosPatType), (int)value);
    }

    public static Boolean ValidateTrailerPosition(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 through 3.
        return Enum.IsDefined(typeof(TrailerPosition), (int)value);
    }
    
    public static Boolean ValidateUAQRequestHttpType(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 through 3.
        return Enum.IsDefined(typeof(UAQRequestHttpType), (int)value);
    }
    
    public static Boolean ValidateUpdateHandlerType(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 or 1.
        return Enum.IsDefined(typeof(UpdateHandlerType), (int)value);
    }
    
    public static Boolean ValidateUpdateTenantType(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 through 2.
        return Enum.IsDefined(typeof(UpdateTenantType), (int)value);
    }
    
    public static Boolean ValidateUserRequestAction(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts -1 through 12, a contiguous run of fourteen members.
        return Enum.IsDefined(typeof(UserRequestAction), (int)value);
    }
    
    public static Boolean ValidateUserRequestType(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts -1 through 3.
        return Enum.IsDefined(typeof(UserRequestType), (int)value);
    }

    public static Boolean ValidateUserlistType(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }

        // Accepts 0 or 1.
        return Enum.IsDefined(typeof(UserlistType), (int)value);
    }

    public static Boolean ValidateVSAPIActionType(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 through 4.
        return Enum.IsDefined(typeof(VSAPIActionType), (int)value);
    }
    
    public static Boolean ValidateWFAction(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }
    
        // Accepts 0 through 2.
        return Enum.IsDefined(typeof(WFAction), (int)value);
    }

    public static Boolean ValidateWeekDays(long value)
    {
        if (value > int.MaxValue || value < int.MinValue)
        {
            return false;
        }

        // Accepts the single bits 1, 2, 4, 8, 16, 32 and 64. An input of 0 returns false because
        // no member is 0, and so does a combination such as 3 or 127.
        return Enum.IsDefined(typeof(WeekDays), (int)value);
    }

    /// <summary>
    /// Registers 496 class schemas into the given set, one call per class. Reading a static
    /// ClassSchema runs that class's static initialization on first access if it has not run yet.
    /// Calling this method twice with the same set repeats every registration, and what happens to
    /// a repeated schema is decided by the set's own RegisterSchema.
    /// </summary>
    public static void RegisterSchema( SellenorRFLSchemaSet schemaSet )
    {
        // Holding RegisterSchemaLock makes concurrent calls to this method run the whole list one
        // after another, even when they pass different sets. If a registration throws, the lock
        // statement still releases the lock, and the classes after it in the list are not
        // registered by that call.
        lock( RegisterSchemaLock ) {
            // The calls follow ordinal name order, with uppercase before lowercase, so ADMember
            // and AVAPIConfiguration come before AccessAdministrator. The order is by name only,
            // which is why ChainAVAPI precedes ChainBase. Inserting a new class at its sorted
            // position keeps that order.
            schemaSet.RegisterSchema( ADMember.ClassSchema );
            schemaSet.RegisterSchema( AVAPIConfiguration.ClassSchema );
            schemaSet.RegisterSchema( AccessAdministrator.ClassSchema );
            schemaSet.RegisterSchema( AccessPermission.ClassSchema );
            schemaSet.RegisterSchema( AccessPersonal.ClassSchema );
            schemaSet.RegisterSchema( ActionAddReport.ClassSchema );
            schemaSet.RegisterSchema( ActionBase.ClassSchema );
            schemaSet.RegisterSchema( ActionBlock.ClassSchema );
            schemaSet.RegisterSchema( ActionCopyToLocation.ClassSchema );
            schemaSet.RegisterSchema( ActionCopyToLocation2.ClassSchema );
            schemaSet.RegisterSchema( ActionCopyToMailbox.ClassSchema );
            schemaSet.RegisterSchema( ActionDelete.ClassSchema );
            schemaSet.RegisterSchema( ActionEventLog.ClassSchema );
            schemaSet.RegisterSchema( ActionMailTag.ClassSchema );
            schemaSet.RegisterSchema( ActionNotification.ClassSchema );
            schemaSet.RegisterSchema( ActionReRoute.ClassSchema );
            schemaSet.RegisterSchema( ActionRemoveHeader.ClassSchema );
            schemaSet.RegisterSchema( ActionReplaceData.ClassSchema );
            schemaSet.RegisterSchema( ActionReplaceItem.ClassSchema );
            schemaSet.RegisterSchema( ActionReturnFailure.ClassSchema );
            schemaSet.RegisterSchema( ActionRunExternalProgram.ClassSchema );
            schemaSet.RegisterSchema( ActionRunPowerShell.ClassSchema );
            schemaSet.RegisterSchema( ActionRunScheduledTask.ClassSchema );
            schemaSet.RegisterSchema( ActionSequence.ClassSchema );
            schemaSet.RegisterSchema( ActionSimpleBodyText.ClassSchema );
            schemaSet.RegisterSchema( ActionStopProcessing.ClassSchema );
            schemaSet.RegisterSchema( ActionSubjectExtension.ClassSchema );
            schemaSet.RegisterSchema( ActionUserlist.ClassSchema );
            schemaSet.RegisterSchema( ActionVSAPI.ClassSchema );
            schemaSet.RegisterSchema( ActionXHeader.ClassSchema );
            schemaSet.RegisterSchema( AddressList.ClassSchema );
            schemaSet.RegisterSchema( AddressListBase.ClassSchema );
            schemaSet.RegisterSchema( AddressListGlobal.ClassSchema );
            schemaSet.RegisterSchema( AddressListGlobalOverride.ClassSchema );
            schemaSet.RegisterSchema( AddressListNamed.ClassSchema );
            schemaSet.RegisterSchema( AddressListSpecial.ClassSchema );
            schemaSet.RegisterSchema( AdminNotificationTPL.ClassSchema );
            schemaSet.RegisterSchema( AdmissionEntry.ClassSchema );
            schemaSet.RegisterSchema( AdmissionList.ClassSchema );
            schemaSet.RegisterSchema( AllowedBytesPattern.ClassSchema );
            schemaSet.RegisterSchema( BridgeConfiguration.ClassSchema );
            schemaSet.RegisterSchema( BridgeReplaceText.ClassSchema );
            schemaSet.RegisterSchema( CfgManip_Request.ClassSchema );
            schemaSet.RegisterSchema( CfgManip_Response.ClassSchema );
            schemaSet.RegisterSchema( ChainAVAPI.ClassSchema );
            schemaSet.RegisterSchema( ChainBase.ClassSchema );
            schemaSet.RegisterSchema( ChainMasterSrvAft.ClassSchema );
            schemaSet.RegisterSchema( ChainMasterSrvBef.ClassSchema );
            schemaSet.RegisterSchema( ChainMasterSrvGenAft.ClassSchema );
            schemaSet.RegisterSchema( ChainMasterSrvGenBef.ClassSchema );
            schemaSet.RegisterSchema( ChainMasterTrsprtAft.ClassSchema );
            schemaSet.RegisterSchema( ChainMasterTrsprtBef.ClassSchema );
            schemaSet.RegisterSchema( ChainServerJob.ClassSchema );
            schemaSet.RegisterSchema( ChainTransport.ClassSchema );
            schemaSet.RegisterSchema( ClassIDs.ClassSchema );
            schemaSet.RegisterSchema( ClassificatorBase.ClassSchema );
            schemaSet.RegisterSchema( ClassificatorBinary.ClassSchema );
            schemaSet.RegisterSchema( ClassificatorLocation.ClassSchema );
            schemaSet.RegisterSchema( CndADField.ClassSchema );
            schemaSet.RegisterSchema( CndADFieldRecipient.ClassSchema );
            schemaSet.RegisterSchema( CndADFieldSender.ClassSchema );
            schemaSet.RegisterSchema( CndCommand.ClassSchema );
            schemaSet.RegisterSchema( CndDateSentAfter.ClassSchema );
            schemaSet.RegisterSchema( CndDateSentBefore.ClassSchema );
            schemaSet.RegisterSchema( CndGlobalRule.ClassSchema );
            schemaSet.RegisterSchema( CndHasAttachments.ClassSchema );
            schemaSet.RegisterSchema( CndHasDeliveryReq.ClassSchema );
            schemaSet.RegisterSchema( CndHasHTMLBody.ClassSchema );
            schemaSet.RegisterSchema( CndHasHeader.ClassSchema );
            schemaSet.RegisterSchema( CndHasRawTag.ClassSchema );
            schemaSet.RegisterSchema( CndHasReadReq.ClassSchema );
            schemaSet.RegisterSchema( CndHasTNEFParts.ClassSchema );
            schemaSet.RegisterSchema( CndHasTag.ClassSchema );
            schemaSet.RegisterSchema( CndHasVariable.ClassSchema );
            schemaSet.RegisterSchema( CndHeader.ClassSchema );
            schemaSet.RegisterSchema( CndJobExecuted.ClassSchema );
            schemaSet.RegisterSchema( CndLogical.ClassSchema );
            schemaSet.RegisterSchema( CndOrigStringRec.ClassSchema );
            schemaSet.RegisterSchema( CndOrigStringSnd.ClassSchema );
            schemaSet.RegisterSchema( CndPriority.ClassSchema );
            schemaSet.RegisterSchema( CndQuarantineMail.ClassSchema );
            schemaSet.RegisterSchema( CndRandom.ClassSchema );
            schemaSet.RegisterSchema( CndRawTag.ClassSchema );
            schemaSet.RegisterSchema( CndSubject.ClassSchema );
            schemaSet.RegisterSchema( CndTag.ClassSchema );
            schemaSet.RegisterSchema( CndTimeframe.ClassSchema );
            schemaSet.RegisterSchema( CndUserlist.ClassSchema );
            schemaSet.RegisterSchema( CndVariable.ClassSchema );
            schemaSet.RegisterSchema( CollectorInfoAQ.ClassSchema );
            schemaSet.RegisterSchema( CollectorInfoBase.ClassSchema );
            schemaSet.RegisterSchema( CollectorInfoRQ.ClassSchema );
            schemaSet.RegisterSchema( CollectorInfoUQ.ClassSchema );
            schemaSet.RegisterSchema( CompressionOptions.ClassSchema );
            schemaSet.RegisterSchema( ComputeToken.ClassSchema );
            schemaSet.RegisterSchema( ConditionBase.ClassSchema );
            schemaSet.RegisterSchema( ConfigData.ClassSchema );
            schemaSet.RegisterSchema( ConfigTag.ClassSchema );
            schemaSet.RegisterSchema( ConvPDFOptions.ClassSchema );
            schemaSet.RegisterSchema( CreditCardOptions.ClassSchema );
            schemaSet.RegisterSchema( CryptCert.ClassSchema );
            schemaSet.RegisterSchema( CryptChannelMap.ClassSchema );
            schemaSet.RegisterSchema( CryptProImportConf.ClassSchema );
            schemaSet.RegisterSchema( CustomProperty.ClassSchema );
            schemaSet.RegisterSchema( DBConnection.ClassSchema );
            schemaSet.RegisterSchema( DLPCollectConfig.ClassSchema );
            schemaSet.RegisterSchema( DLPCritBLMean.ClassSchema );
            schemaSet.RegisterSchema( DLPCritBLMeanAtta.ClassSchema );
            schemaSet.RegisterSchema( DLPCritBLPerDay.ClassSchema );
            schemaSet.RegisterSchema( DLPCritBLPerDayAtta.ClassSchema );
            schemaSet.RegisterSchema( DLPCritBase.ClassSchema );
            schemaSet.RegisterSchema( DLPCritBaseline.ClassSchema );
            schemaSet.RegisterSchema( DLPCritLDPerDay.ClassSchema );
            schemaSet.RegisterSchema( DLPCritLDPerDayAtta.ClassSchema );
            schemaSet.RegisterSchema( DLPCritLiveData.ClassSchema );
            schemaSet.RegisterSchema( DLPThresholdConfig.ClassSchema );
            schemaSet.RegisterSchema( DecompressionOptions.ClassSchema );
            schemaSet.RegisterSchema( DepContainment.ClassSchema );
            schemaSet.RegisterSchema( DepLoadItem.ClassSchema );
            schemaSet.RegisterSchema( DepLoadRequest.ClassSchema );
            schemaSet.RegisterSchema( DepObject.ClassSchema );
            schemaSet.RegisterSchema( DepReference.ClassSchema );
            schemaSet.RegisterSchema( DetectedTypeNum.ClassSchema );
            schemaSet.RegisterSchema( DirectoryConnection.ClassSchema );
            schemaSet.RegisterSchema( DirectoryConnectionAD.ClassSchema );
            schemaSet.RegisterSchema( DirectoryConnectionLDIF.ClassSchema );
            schemaSet.RegisterSchema( EPAVCallParams.ClassSchema );
            schemaSet.RegisterSchema( EPAVKaspersky.ClassSchema );
            schemaSet.RegisterSchema( EPAVMcAfee3.ClassSchema );
            schemaSet.RegisterSchema( EPAVNorman.ClassSchema );
            schemaSet.RegisterSchema( EPAVSavapi.ClassSchema );
            schemaSet.RegisterSchema( EPAVSavapi2.ClassSchema );
            schemaSet.RegisterSchema( EPAVSavapi2CallParams.ClassSchema );
            schemaSet.RegisterSchema( EPAVSophos.ClassSchema );
            schemaSet.RegisterSchema( EPAVSophos3.ClassSchema );
            schemaSet.RegisterSchema( EPAVSophos4.ClassSchema );
            schemaSet.RegisterSchema( EPAVSophosCallParams.ClassSchema );
            schemaSet.RegisterSchema( EPAVSophosCfg.ClassSchema );
            schemaSet.RegisterSchema( EPAVSophosSXL.ClassSchema );
            schemaSet.RegisterSchema( EPAVSophosSXLCallParams.ClassSchema );
            schemaSet.RegisterSchema( EPAi.ClassSchema );
            schemaSet.RegisterSchema( EPAiClassifier.ClassSchema );
            schemaSet.RegisterSchema( EPAiGuardrail.ClassSchema );
            schemaSet.RegisterSchema( EPAntivirus.ClassSchema );
            schemaSet.RegisterSchema( EPBridge.ClassSchema );
            schemaSet.RegisterSchema( EPBridgeAzureBlob.ClassSchema );
            schemaSet.RegisterSchema( EPCompress.ClassSchema );
            schemaSet.RegisterSchema( EPConnections.ClassSchema );
            schemaSet.RegisterSchema( EPCreditCard.ClassSchema );
            schemaSet.RegisterSchema( EPCrypt.ClassSchema );
            schemaSet.RegisterSchema( EPDCC.ClassSchema );
            schemaSet.RegisterSchema( EPGAPI.ClassSchema );
            schemaSet.RegisterSchema( EPGAPIAnalyzer.ClassSchema );
            schemaSet.RegisterSchema( EPGAPIArchiver.ClassSchema );
            schemaSet.RegisterSchema( EPGAPIConverter.ClassSchema );
            schemaSet.RegisterSchema( EPGAPITeacher.ClassSchema );
            schemaSet.RegisterSchema( EPIDGard.ClassSchema );
            schemaSet.RegisterSchema( EPKAIArchive.ClassSchema );
            schemaSet.RegisterSchema( EPKAS.ClassSchema );
            schemaSet.RegisterSchema( EPKMS.ClassSchema );
            schemaSet.RegisterSchema( EPKMSOverride.ClassSchema );
            schemaSet.RegisterSchema( EPLocSum.ClassSchema );
            schemaSet.RegisterSchema( EPMatchCallback.ClassSchema );
            schemaSet.RegisterSchema( EPOITPDF.ClassSchema );
            schemaSet.RegisterSchema( EPOfficeAnalyzer.ClassSchema );
            schemaSet.RegisterSchema( EPPDFCrypt.ClassSchema );
            schemaSet.RegisterSchema( EPPGP.ClassSchema );
            schemaSet.RegisterSchema( EPPGP2.ClassSchema );
            schemaSet.RegisterSchema( EPPdfAnalyzer.ClassSchema );
            schemaSet.RegisterSchema( EPPdfCrypt2.ClassSchema );
            schemaSet.RegisterSchema( EPQRCode.ClassSchema );
            schemaSet.RegisterSchema( EPRemoteProcess.ClassSchema );
            schemaSet.RegisterSchema( EPRun.ClassSchema );
            schemaSet.RegisterSchema( EPSASI.ClassSchema );
            schemaSet.RegisterSchema( EPSASID.ClassSchema );
            schemaSet.RegisterSchema( EPSMIME.ClassSchema );
            schemaSet.RegisterSchema( EPSMSGateway.ClassSchema );
            schemaSet.RegisterSchema( EPSMSGatewayMail.ClassSchema );
            schemaSet.RegisterSchema( EPSharePoint.ClassSchema );
            schemaSet.RegisterSchema( EPSpace.ClassSchema );
            schemaSet.RegisterSchema( EPStellentExcerpter.ClassSchema );
            schemaSet.RegisterSchema( EPStellentImgConverter.ClassSchema );
            schemaSet.RegisterSchema( EPTextExtract.ClassSchema );
            schemaSet.RegisterSchema( EPTnef2Mime.ClassSchema );
            schemaSet.RegisterSchema( EPUrlScan.ClassSchema );
            schemaSet.RegisterSchema( EPWinCert.ClassSchema );
            schemaSet.RegisterSchema( EPWorkflow.ClassSchema );
            schemaSet.RegisterSchema( EPXBlock.ClassSchema );
            schemaSet.RegisterSchema( EWSScanConfiguration.ClassSchema );
            schemaSet.RegisterSchema( EWSScanError.ClassSchema );
            schemaSet.RegisterSchema( EWSScanItemContentFilter.ClassSchema );
            schemaSet.RegisterSchema( EWSScanItemFilter.ClassSchema );
            schemaSet.RegisterSchema( EWSScanItemRelationFilter.ClassSchema );
            schemaSet.RegisterSchema( EWSScanResult.ClassSchema );
            schemaSet.RegisterSchema( EWSScanResultDatabase.ClassSchema );
            schemaSet.RegisterSchema( EWSScanResultItem.ClassSchema );
            schemaSet.RegisterSchema( EWSScanResultItemInfo.ClassSchema );
            schemaSet.RegisterSchema( EWSScanResultServer.ClassSchema );
            schemaSet.RegisterSchema( EwsConfiguration.ClassSchema );
            schemaSet.RegisterSchema( ExternalProgram.ClassSchema );
            schemaSet.RegisterSchema( ExtractedVariable.ClassSchema );
            schemaSet.RegisterSchema( FPSlama.ClassSchema );
            schemaSet.RegisterSchema( FPSlamaAtta.ClassSchema );
            schemaSet.RegisterSchema( FPSlamaAttaCon.ClassSchema );
            schemaSet.RegisterSchema( FPSlamaAttaDLPAna.ClassSchema );
            schemaSet.RegisterSchema( FPSlamaAttaDLPCol.ClassSchema );
            schemaSet.RegisterSchema( FPSlamaAttaDLPRev.ClassSchema );
            schemaSet.RegisterSchema( FPSlamaAttaDecomp.ClassSchema );
            schemaSet.RegisterSchema( FPSlamaAttaIDG.ClassSchema );
            schemaSet.RegisterSchema( FPSlamaAttaPdfC2.ClassSchema );
            schemaSet.RegisterSchema( FPSlamaAttaSP.ClassSchema );
            schemaSet.RegisterSchema( FPSlamaAttaSafe.ClassSchema );
            schemaSet.RegisterSchema( FPSlamaAttaWDMacro.ClassSchema );
            schemaSet.RegisterSchema( FPSlamaAttaWDPDFP.ClassSchema );
            schemaSet.RegisterSchema( FPSlamaAttaWDSandbox.ClassSchema );
            schemaSet.RegisterSchema( FPSlamaAttaWDVirus.ClassSchema );
            schemaSet.RegisterSchema( FPSlamaAttaWF.ClassSchema );
            schemaSet.RegisterSchema( FPSlamaSize.ClassSchema );
            schemaSet.RegisterSchema( FPSlamaWDPDFPArch.ClassSchema );
            schemaSet.RegisterSchema( FileData.ClassSchema );
            schemaSet.RegisterSchema( FileHashPattern.ClassSchema );
            schemaSet.RegisterSchema( FileNamePattern.ClassSchema );
            schemaSet.RegisterSchema( FileSystemLocation.ClassSchema );
            schemaSet.RegisterSchema( FingerPrint.ClassSchema );
            schemaSet.RegisterSchema( FingerPrintCategory.ClassSchema );
            schemaSet.RegisterSchema( FingerPrintData.ClassSchema );
            schemaSet.RegisterSchema( FingerPrintSpecial.ClassSchema );
            schemaSet.RegisterSchema( GlobalRule.ClassSchema );
            schemaSet.RegisterSchema( GlobalSummary.ClassSchema );
            schemaSet.RegisterSchema( HealthCheck.ClassSchema );
            schemaSet.RegisterSchema( IndexTable.ClassSchema );
            schemaSet.RegisterSchema( InformationBase.ClassSchema );
            schemaSet.RegisterSchema( InjectorBase.ClassSchema );
            schemaSet.RegisterSchema( InjectorSMTP.ClassSchema );
            schemaSet.RegisterSchema( JobAVAPI.ClassSchema );
            schemaSet.RegisterSchema( JobArchive.ClassSchema );
            schemaSet.RegisterSchema( JobBase.ClassSchema );
            schemaSet.RegisterSchema( JobBridgeAzureBlob.ClassSchema );
            schemaSet.RegisterSchema( JobBridgeGenericEP.ClassSchema );
            schemaSet.RegisterSchema( JobCWAddress.ClassSchema );
            schemaSet.RegisterSchema( JobCWClean.ClassSchema );
            schemaSet.RegisterSchema( JobCWContent.ClassSchema );
            schemaSet.RegisterSchema( JobCWCreditCard.ClassSchema );
            schemaSet.RegisterSchema( JobCWRecipientCount.ClassSchema );
            schemaSet.RegisterSchema( JobCWXBlock.ClassSchema );
            schemaSet.RegisterSchema( JobCheckServerProc.ClassSchema );
            schemaSet.RegisterSchema( JobClerkAction.ClassSchema );
            schemaSet.RegisterSchema( JobClerkJournal.ClassSchema );
            schemaSet.RegisterSchema( JobCoRE.ClassSchema );
            schemaSet.RegisterSchema( JobCompression.ClassSchema );
            schemaSet.RegisterSchema( JobConnectWorkflow.ClassSchema );
            schemaSet.RegisterSchema( JobConnections.ClassSchema );
            schemaSet.RegisterSchema( JobConvertBase.ClassSchema );
            schemaSet.RegisterSchema( JobConvertCmdline.ClassSchema );
            schemaSet.RegisterSchema( JobConvertToPDF.ClassSchema );
            schemaSet.RegisterSchema( JobCopyToMailbox.ClassSchema );
            schemaSet.RegisterSchema( JobCrypt.ClassSchema );
            schemaSet.RegisterSchema( JobCryptImport.ClassSchema );
            schemaSet.RegisterSchema( JobCryptIncoming.ClassSchema );
            schemaSet.RegisterSchema( JobCryptOutgoing.ClassSchema );
            schemaSet.RegisterSchema( JobCryptProImport.ClassSchema );
            schemaSet.RegisterSchema( JobDCC.ClassSchema );
            schemaSet.RegisterSchema( JobDLPAnalyse.ClassSchema );
            schemaSet.RegisterSchema( JobDLPCollect.ClassSchema );
            schemaSet.RegisterSchema( JobDLPReview.ClassSchema );
            schemaSet.RegisterSchema( JobDecompression.ClassSchema );
            schemaSet.RegisterSchema( JobDkimCreate.ClassSchema );
            schemaSet.RegisterSchema( JobDkimValidate.ClassSchema );
            schemaSet.RegisterSchema( JobDlpAi.ClassSchema );
            schemaSet.RegisterSchema( JobExtractVariable.ClassSchema );
            schemaSet.RegisterSchema( JobHealthChecker.ClassSchema );
            schemaSet.RegisterSchema( JobIDGard.ClassSchema );
            schemaSet.RegisterSchema( JobJournaling.ClassSchema );
            schemaSet.RegisterSchema( JobPDFCrypt.ClassSchema );
            schemaSet.RegisterSchema( JobPdfCrypt2.ClassSchema );
            schemaSet.RegisterSchema( JobPdfCryptSigEnc.ClassSchema );
            schemaSet.RegisterSchema( JobPdfCryptVer.ClassSchema );
            schemaSet.RegisterSchema( JobPostProcessing.ClassSchema );
            schemaSet.RegisterSchema( JobPostProcessingDBScan.ClassSchema );
            schemaSet.RegisterSchema( JobPreSkipMail.ClassSchema );
            schemaSet.RegisterSchema( JobQuarantineResend.ClassSchema );
            schemaSet.RegisterSchema( JobRPost.ClassSchema );
            schemaSet.RegisterSchema( JobRemoteProcess.ClassSchema );
            schemaSet.RegisterSchema( JobRichtextToMime.ClassSchema );
            schemaSet.RegisterSchema( JobSafe.ClassSchema );
            schemaSet.RegisterSchema( JobSharePoint.ClassSchema );
            schemaSet.RegisterSchema( JobSimpleAction.ClassSchema );
            schemaSet.RegisterSchema( JobSpam.ClassSchema );
            schemaSet.RegisterSchema( JobSpfValidate.ClassSchema );
            schemaSet.RegisterSchema( JobTest.ClassSchema );
            schemaSet.RegisterSchema( JobTestBase.ClassSchema );
            schemaSet.RegisterSchema( JobTestFunction.ClassSchema );
            schemaSet.RegisterSchema( JobTestIniString.ClassSchema );
            schemaSet.RegisterSchema( JobTrailer.ClassSchema );
            schemaSet.RegisterSchema( JobUserRequest.ClassSchema );
            schemaSet.RegisterSchema( JobWDChecker.ClassSchema );
            schemaSet.RegisterSchema( JobWDCleanMacro.ClassSchema );
            schemaSet.RegisterSchema( JobWDFP.ClassSchema );
            schemaSet.RegisterSchema( JobWDFPSize.ClassSchema );
            schemaSet.RegisterSchema( JobWDMailSize.ClassSchema );
            schemaSet.RegisterSchema( JobWDPdfProtect.ClassSchema );
            schemaSet.RegisterSchema( JobWDUrlScan.ClassSchema );
            schemaSet.RegisterSchema( JobWDVirus.ClassSchema );
            schemaSet.RegisterSchema( JobWDVirusAdvanced.ClassSchema );
            schemaSet.RegisterSchema( JobWDVirusFP.ClassSchema );
            schemaSet.RegisterSchema( JobWDVirusSandbox.ClassSchema );
            schemaSet.RegisterSchema( JobWebCryptSMTP.ClassSchema );
            schemaSet.RegisterSchema( KMSServer.ClassSchema );
            schemaSet.RegisterSchema( KMSTenant.ClassSchema );
            schemaSet.RegisterSchema( KeyValueMap.ClassSchema );
            schemaSet.RegisterSchema( KeyValuePGP.ClassSchema );
            schemaSet.RegisterSchema( KeyValueSP.ClassSchema );
            schemaSet.RegisterSchema( KeyValueWF.ClassSchema );
            schemaSet.RegisterSchema( LocItem.ClassSchema );
            schemaSet.RegisterSchema( LocItemDetails.ClassSchema );
            schemaSet.RegisterSchema( LocItemEwsInfo.ClassSchema );
            schemaSet.RegisterSchema( LocItemLocation.ClassSchema );
            schemaSet.RegisterSchema( LocItemMailData.ClassSchema );
            schemaSet.RegisterSchema( LocItemResend.ClassSchema );
            schemaSet.RegisterSchema( LocLocation.ClassSchema );
            schemaSet.RegisterSchema( LocResultInfo.ClassSchema );
            schemaSet.RegisterSchema( LocSummaryInfo.ClassSchema );
            schemaSet.RegisterSchema( LocationBase.ClassSchema );
            schemaSet.RegisterSchema( LocationSummary.ClassSchema );
            schemaSet.RegisterSchema( MNALBA_ALBA.ClassSchema );
            schemaSet.RegisterSchema( MNALGLOV_ALBA.ClassSchema );
            schemaSet.RegisterSchema( MNFPC_DLPCOL.ClassSchema );
            schemaSet.RegisterSchema( MNFP_FPC.ClassSchema );
            schemaSet.RegisterSchema( MNFP_FPSL.ClassSchema );
            schemaSet.RegisterSchema( MNFP_FPSLEXC.ClassSchema );
            schemaSet.RegisterSchema( MNFtr_Trailer.ClassSchema );
            schemaSet.RegisterSchema( MNNotif_GenImg.ClassSchema );
            schemaSet.RegisterSchema( MNPdfC2Res_GenImg.ClassSchema );
            schemaSet.RegisterSchema( MNPdfC2Tpl_Img.ClassSchema );
            schemaSet.RegisterSchema( MNTS_EWSSCANCFG.ClassSchema );
            schemaSet.RegisterSchema( MNTS_JB.ClassSchema );
            schemaSet.RegisterSchema( MNTrDocOv_TrImg.ClassSchema );
            schemaSet.RegisterSchema( MNTrDoc_TrDSrc.ClassSchema );
            schemaSet.RegisterSchema( MNTrDoc_TrImg.ClassSchema );
            schemaSet.RegisterSchema( MNTrJob_TrAtta.ClassSchema );
            schemaSet.RegisterSchema( MNWordAllowed_JobCW.ClassSchema );
            schemaSet.RegisterSchema( MNWord_CCWords.ClassSchema );
            schemaSet.RegisterSchema( MNWord_DCCharsets.ClassSchema );
            schemaSet.RegisterSchema( MNWord_DCWords.ClassSchema );
            schemaSet.RegisterSchema( MNWord_JobCW.ClassSchema );
            schemaSet.RegisterSchema( MN_JOWDUS_EPUS.ClassSchema );
            schemaSet.RegisterSchema( MailData.ClassSchema );
            schemaSet.RegisterSchema( MailDataConWF.ClassSchema );
            schemaSet.RegisterSchema( MailExport.ClassSchema );
            schemaSet.RegisterSchema( MailboxData.ClassSchema );
            schemaSet.RegisterSchema( MergeInfo.ClassSchema );
            schemaSet.RegisterSchema( MergeInfoRecipient.ClassSchema );
            schemaSet.RegisterSchema( NamedPrompt.ClassSchema );
            schemaSet.RegisterSchema( NotifImageTxtGen.ClassSchema );
            schemaSet.RegisterSchema( NotificationTPL.ClassSchema );
            schemaSet.RegisterSchema( NotificationTplOverride.ClassSchema );
            schemaSet.RegisterSchema( PGPExeOptions.ClassSchema );
            schemaSet.RegisterSchema( ParkOptions.ClassSchema );
            schemaSet.RegisterSchema( PasswordEntry.ClassSchema );
            schemaSet.RegisterSchema( PdfCrypt2Image.ClassSchema );
            schemaSet.RegisterSchema( PdfCrypt2Tpl.ClassSchema );
            schemaSet.RegisterSchema( PdfCrypt2TplHeader.ClassSchema );
            schemaSet.RegisterSchema( PdfCrypt2TplResultMail.ClassSchema );
            schemaSet.RegisterSchema( PdfRestrictions.ClassSchema );
            schemaSet.RegisterSchema( ProcessedEMailOptions.ClassSchema );
            schemaSet.RegisterSchema( ProcessedEmail.ClassSchema );
            schemaSet.RegisterSchema( ProcessedEmailDetails.ClassSchema );
            schemaSet.RegisterSchema( ProxyServer.ClassSchema );
            schemaSet.RegisterSchema( PwdMgmt.ClassSchema );
            schemaSet.RegisterSchema( PwdMgmtComplex.ClassSchema );
            schemaSet.RegisterSchema( PwdMgmtJob.ClassSchema );
            schemaSet.RegisterSchema( PwdMgmtTag.ClassSchema );
            schemaSet.RegisterSchema( QuarantineItem.ClassSchema );
            schemaSet.RegisterSchema( QuarantineItemAdmin.ClassSchema );
            schemaSet.RegisterSchema( QuarantineItemReview.ClassSchema );
            schemaSet.RegisterSchema( QuarantineItemUser.ClassSchema );
            schemaSet.RegisterSchema( QuarantineViewAdmin.ClassSchema );
            schemaSet.RegisterSchema( QuarantineViewReview.ClassSchema );
            schemaSet.RegisterSchema( QuarantineViewUser.ClassSchema );
            schemaSet.RegisterSchema( RegEx.ClassSchema );
            schemaSet.RegisterSchema( RegExAttachment.ClassSchema );
            schemaSet.RegisterSchema( RegExAttachmentContent.ClassSchema );
            schemaSet.RegisterSchema( RegExAttachmentName.ClassSchema );
            schemaSet.RegisterSchema( RegExBody.ClassSchema );
            schemaSet.RegisterSchema( RegExHeader.ClassSchema );
            schemaSet.RegisterSchema( RegExHeaderTrailer.ClassSchema );
            schemaSet.RegisterSchema( RememberedActions.ClassSchema );
            schemaSet.RegisterSchema( ReturnCodeMap.ClassSchema );
            schemaSet.RegisterSchema( ReviewOptions.ClassSchema );
            schemaSet.RegisterSchema( SLAMA.ClassSchema );
            schemaSet.RegisterSchema( SMTPConnection.ClassSchema );
            schemaSet.RegisterSchema( SafeOptions.ClassSchema );
            schemaSet.RegisterSchema( SandboxCloudCfg.ClassSchema );
            schemaSet.RegisterSchema( SerFailedEntity.ClassSchema );
            schemaSet.RegisterSchema( SerRequestEntity.ClassSchema );
            schemaSet.RegisterSchema( SerRequestRelation.ClassSchema );
            schemaSet.RegisterSchema( SerSuccessfulEntity.ClassSchema );
            schemaSet.RegisterSchema( SerializedEntity.ClassSchema );
            schemaSet.RegisterSchema( SpamCCBodyWords.ClassSchema );
            schemaSet.RegisterSchema( SpamCCBusinessWords.ClassSchema );
            schemaSet.RegisterSchema( SpamCCCoRE.ClassSchema );
            schemaSet.RegisterSchema( SpamCCDCC.ClassSchema );
            schemaSet.RegisterSchema( SpamCCDocDist.ClassSchema );
            schemaSet.RegisterSchema( SpamCCExSCL.ClassSchema );
            schemaSet.RegisterSchema( SpamCCFromNumber.ClassSchema );
            schemaSet.RegisterSchema( SpamCCHiddenJunkBody.ClassSchema );
            schemaSet.RegisterSchema( SpamCCHiddenJunkSubject.ClassSchema );
            schemaSet.RegisterSchema( SpamCCHiddenWordsBody.ClassSchema );
            schemaSet.RegisterSchema( SpamCCHiddenWordsSubject.ClassSchema );
            schemaSet.RegisterSchema( SpamCCHtmlWords.ClassSchema );
            schemaSet.RegisterSchema( SpamCCKAS.ClassSchema );
            schemaSet.RegisterSchema( SpamCCManyImages.ClassSchema );
            schemaSet.RegisterSchema( SpamCCManyLinks.ClassSchema );
            schemaSet.RegisterSchema( SpamCCManyRecips.ClassSchema );
            schemaSet.RegisterSchema( SpamCCMissingSubject.ClassSchema );
            schemaSet.RegisterSchema( SpamCCRecipBody.ClassSchema );
            schemaSet.RegisterSchema( SpamCCRecipSubject.ClassSchema );
            schemaSet.RegisterSchema( SpamCCSASI.ClassSchema );
            schemaSet.RegisterSchema( SpamCCSASID.ClassSchema );
            schemaSet.RegisterSchema( SpamCCSpace.ClassSchema );
            schemaSet.RegisterSchema( SpamCCSubjectWords.ClassSchema );
            schemaSet.RegisterSchema( SpamCCSuspectFrom.ClassSchema );
            schemaSet.RegisterSchema( SpamCCSuspectTo.ClassSchema );
            schemaSet.RegisterSchema( SpamCCSyntaxWords.ClassSchema );
            schemaSet.RegisterSchema( SpamCCTrailerWords.ClassSchema );
            schemaSet.RegisterSchema( SpamCCWords.ClassSchema );
            schemaSet.RegisterSchema( SpamCCXImport.ClassSchema );
            schemaSet.RegisterSchema( SpamCCXMailer.ClassSchema );
            schemaSet.RegisterSchema( SpamComCritBase.ClassSchema );
            schemaSet.RegisterSchema( SpamCritBase.ClassSchema );
            schemaSet.RegisterSchema( SpamDCAttas.ClassSchema );
            schemaSet.RegisterSchema( SpamDCBlackList.ClassSchema );
            schemaSet.RegisterSchema( SpamDCCharset.ClassSchema );
            schemaSet.RegisterSchema( SpamDCExSCL.ClassSchema );
            schemaSet.RegisterSchema( SpamDCGTUBE.ClassSchema );
            schemaSet.RegisterSchema( SpamDCMinSize.ClassSchema );
            schemaSet.RegisterSchema( SpamDCOutlookWhiteList.ClassSchema );
            schemaSet.RegisterSchema( SpamDCPassWords.ClassSchema );
            schemaSet.RegisterSchema( SpamDCSenderID.ClassSchema );
            schemaSet.RegisterSchema( SpamDCSignEnc.ClassSchema );
            schemaSet.RegisterSchema( SpamDCTnef.ClassSchema );
            schemaSet.RegisterSchema( SpamDCUserBlacklist.ClassSchema );
            schemaSet.RegisterSchema( SpamDCUserWhiteList.ClassSchema );
            schemaSet.RegisterSchema( SpamDCWhiteList.ClassSchema );
            schemaSet.RegisterSchema( SpamDCWhiteListAD.ClassSchema );
            schemaSet.RegisterSchema( SpamDefCritBase.ClassSchema );
            schemaSet.RegisterSchema( StatisticReport.ClassSchema );
            schemaSet.RegisterSchema( StatusConfiguration.ClassSchema );
            schemaSet.RegisterSchema( StatusDirectory.ClassSchema );
            schemaSet.RegisterSchema( StatusEWSScan.ClassSchema );
            schemaSet.RegisterSchema( StatusEngine.ClassSchema );
            schemaSet.RegisterSchema( StatusLicense.ClassSchema );
            schemaSet.RegisterSchema( StatusQueues.ClassSchema );
            schemaSet.RegisterSchema( StatusReport.ClassSchema );
            schemaSet.RegisterSchema( StatusServer.ClassSchema );
            schemaSet.RegisterSchema( StatusSync.ClassSchema );
            schemaSet.RegisterSchema( StatusSyncServer.ClassSchema );
            schemaSet.RegisterSchema( StatusTest.ClassSchema );
            schemaSet.RegisterSchema( SummaryBase.ClassSchema );
            schemaSet.RegisterSchema( SummaryRecipient.ClassSchema );
            schemaSet.RegisterSchema( SummaryServerInfo.ClassSchema );
            schemaSet.RegisterSchema( SyncConfig.ClassSchema );
            schemaSet.RegisterSchema( TaskReinjectInfo.ClassSchema );
            schemaSet.RegisterSchema( TenantOverride.ClassSchema );
            schemaSet.RegisterSchema( TenantProvisioned.ClassSchema );
            schemaSet.RegisterSchema( Timezone.ClassSchema );
            schemaSet.RegisterSchema( ToolDomain.ClassSchema );
            schemaSet.RegisterSchema( ToolServer.ClassSchema );
            schemaSet.RegisterSchema( TrailerAtta.ClassSchema );
            schemaSet.RegisterSchema( TrailerAttaBinary.ClassSchema );
            schemaSet.RegisterSchema( TrailerAttaCategory.ClassSchema );
            schemaSet.RegisterSchema( TrailerAttaPersonal.ClassSchema );
            schemaSet.RegisterSchema( TrailerAttaText.ClassSchema );
            schemaSet.RegisterSchema( TrailerAttaVCard.ClassSchema );
            schemaSet.RegisterSchema( TrailerDataSource.ClassSchema );
            schemaSet.RegisterSchema( TrailerDataSourceEntry.ClassSchema );
            schemaSet.RegisterSchema( TrailerDocument.ClassSchema );
            schemaSet.RegisterSchema( TrailerDocumentOverride.ClassSchema );
            schemaSet.RegisterSchema( TrailerImage.ClassSchema );
            schemaSet.RegisterSchema( TrailerImageCategory.ClassSchema );
            schemaSet.RegisterSchema( TrailerImagePersonal.ClassSchema );
            schemaSet.RegisterSchema( TrailerImageQRCode.ClassSchema );
            schemaSet.RegisterSchema( TrailerPosPatternOverride.ClassSchema );
            schemaSet.RegisterSchema( TrailerPositionPattern.ClassSchema );
            schemaSet.RegisterSchema( TrailerPreview_Attachment.ClassSchema );
            schemaSet.RegisterSchema( TrailerPreview_Email.ClassSchema );
            schemaSet.RegisterSchema( TrailerPreview_Response.ClassSchema );
            schemaSet.RegisterSchema( UpdateInfo.ClassSchema );
            schemaSet.RegisterSchema( UsedCriteria.ClassSchema );
            schemaSet.RegisterSchema( UsedScanner.ClassSchema );
            schemaSet.RegisterSchema( UserlistSummary.ClassSchema );
            schemaSet.RegisterSchema( VCardField.ClassSchema );
            schemaSet.RegisterSchema( ViewGeneralSettings.ClassSchema );
            schemaSet.RegisterSchema( WebServiceDefinition.ClassSchema );
            schemaSet.RegisterSchema( WordList.ClassSchema );
            schemaSet.RegisterSchema( WordListOverride.ClassSchema );
            schemaSet.RegisterSchema( XmlBlobs.ClassSchema );
        }
    }
    
    /// <summary>
    /// Private, so only code in Root can lock on it. Readonly, so every call locks the same object.
    /// The static initializer runs before RegisterSchema first uses it, even though the field is
    /// declared after the method.
    /// </summary>
    private static readonly object RegisterSchemaLock = new object();
    
    /// <summary>
    /// The values are explicit and not contiguous. Casting a gap value such as 9 to this type still
    /// succeeds, but ToString then returns the digits "9" rather than a member name.
    /// </summary>
    public enum AVAPIResults
    {
        
        Unrestricted = 0,
        
        Cleaned = 7,
        
        Viral = 8,
        
        DataError = 17,
        
        ScanError = 18,
    }
    
    /// <summary>
    /// Every member has an explicit number, so the stored numbers stay the same if members are
    /// reordered. The highest value is 24, and default(ActionType) is None at 0.
    /// </summary>
    public enum ActionType
    {
        
        None = 0,
        
        CopyToLocation = 1,
        
        DeleteMail = 2,
        
        DeleteAttachments = 3,
        
        RunExternalProgram = 4,
        
        SubjectExtension = 5,
        
        Notification = 6,
        
        Badmail = 7,
        
        ReplaceItem = 8,
        
        Block = 9,
        
        XHeader = 10,
        
        MailTag = 11,
        
        ReturnFailure = 12,
        
        ReRoute = 13,
        
        VSAPI = 14,
        
        Userlist = 15,
        
        AddReport = 16,
        
        DeleteHeader = 17,
        
        RunScheduledTask = 18,
        
        RunPowerShell = 19,
        
        CopyToMailbox = 20,
        
        CopyToLocation2 = 21,
        
        ReplaceAttachments = 22,

        StopProcessing = 23,

        EventLog = 24,
    }
    
    /// <summary>
    /// Has no gaps from 0 to 26. The language default, 0, is the first member listed, so an unset
    /// field of this type holds that member.
    /// </summary>
    public enum AdminTemplateType
    {
        
        ConfigFailed = 0,
        
        Badmail = 1,
        
        BadmailWithLinks = 2,
        
        LicenseInvalid = 3,
        
        LicenseTimeExpired = 4,
        
        LicenseExpires = 5,
        
        LicenseWillExpire = 6,
        
        JobDeactivate = 7,
        
        JobDeactivateWithRestart = 8,
        
        ScannerError = 9,
        
        ScannerUpdateSingleError = 10,
        
        ScannerUpdateMultiError = 11,
        
        ScannerUpdateSuccess = 12,
        
        LocationFull = 13,
        
        LocationFullCritical = 14,
        
        LocationFullWarn = 15,
        
        LocationFullWarnCritical = 16,
        
        LocationDBError = 17,
        
        DeadWorker = 18,
        
        CryptCertificateUnknown = 19,
        
        GlobalSummaryWarn = 20,
        
        UserRequestWarn = 21,
        
        ReinjectNotification = 22,
        
        HealthCheckFailed = 23,
        
        BadmailInternal = 24,
        
        BadmailInternalWithLinks = 25,

        Generic = 26,
    }
    
    /// <summary>
    /// The member at 0 is the first one listed, so an unset field of this type holds it.
    /// </summary>
    public enum AppendType
    {
        
        NoAppend = 0,
        
        Prepend = 1,
        
        Append = 2,
    }
    
    public enum BridgeReplaceAttaMethod
    {
        
        ReplaceWithURL = 0,
        
        ReplaceWithTxt = 1,
        
        ReplaceWithHtml = 2,
    }
    
    public enum BridgeWriteBody
    {
        
        WriteNoBody = 0,
        
        WriteMajorBody = 1,
        
        WriteAllBodies = 2,
    }
    
    public enum BridgeWriteBodyExcerpt
    {
        
        WriteNoExcerpt = 0,
        
        WriteToFile = 1,
        
        WriteToXML = 2,
    }
    
    public enum BridgeWriteTnefMail
    {
        
        WriteMime = 0,
        
        WriteTnef = 1,
        
        WriteBoth = 2,
    }
    
    /// <summary>
    /// No member is 0, so default(COND_CONTENTOP) is an unnamed value that its validator rejects.
    /// The members come in pairs: each positive operator has an odd number and its negated form the
    /// next even one, for example Contains 7 and NotContains 8.
    /// </summary>
    public enum COND_CONTENTOP
    {
        
        EqualTo = 1,
        
        NotEqualTo = 2,
        
        BeginsWith = 3,
        
        NotBeginsWith = 4,
        
        EndsWith = 5,
        
        NotEndsWith = 6,
        
        Contains = 7,
        
        NotContains = 8,
        
        ICUMatch = 9,
        
        ICUNoMatch = 10,
        
        HasValue = 11,
        
        NotHasValue = 12,
    }
    
    /// <summary>
    /// Only 1 and 2 are named. A field of this type left at its default holds 0, which matches
    /// neither member.
    /// </summary>
    public enum COND_LOGICALOP
    {
        
        OpAnd = 1,
        
        OpOr = 2,
    }
    
    /// <summary>
    /// The values rise from 0 to 4 in declaration order, so comparing the underlying ints follows
    /// the order in which the members are listed.
    /// </summary>
    public enum COND_PRIORITY
    {
        
        Lowest = 0,
        
        Low = 1,
        
        Normal = 2,
        
        High = 3,
        
        Highest = 4,
    }
    
    /// <summary>
    /// EqualTo and NotEqualTo have the same numbers here, 1 and 2, as in COND_CONTENTOP. The two
    /// enums are still distinct types, so a value of one becomes the other only through an explicit
    /// cast.
    /// </summary>
    public enum COND_RELATIONOP
    {
        
        EqualTo = 1,
        
        NotEqualTo = 2,
        
        IsLike = 3,
        
        GreaterEqual = 4,
        
        GreaterThan = 5,
        
        LessEqual = 6,
        
        LessThan = 7,
    }
    
    /// <summary>
    /// Create is 0, so an unset field of this type reads as Create.
    /// </summary>
    public enum CfgManip_Action
    {
        
        Create = 0,
        
        Update = 1,
        
        Delete = 2,
        
        DeleteBySelector = 3,
    }
    
    public enum CompairType
    {
        
        Equal = 0,
        
        Lower = 1,
        
        Higher = 2,
    }
    
    /// <summary>
    /// None sits at 99, apart from the run 0 to 4. The default of this enum is therefore Literal
    /// (0), not None.
    /// </summary>
    public enum CompressPwdUsage
    {
        
        Literal = 0,
        
        Generated = 1,
        
        Variable = 2,
        
        CommandValue = 3,
        
        PasswordManager = 4,
        
        /// <summary>
        /// Its value of 99 leaves 5 through 98 unnamed, so adding a member there does not collide
        /// with an existing number.
        /// </summary>
        None = 99,
    }
    
    public enum CompressionEncMethod
    {
        
        ZipCrypto = 0,
        
        AES256 = 1,
    }
    
    /// <summary>
    /// After 0, only odd numbers up to 9 are named. Casting 2 to this type gives an unnamed value
    /// whose ToString is "2".
    /// </summary>
    public enum CompressionLevel
    {
        
        Store = 0,
        
        Fastest = 1,
        
        Fast = 3,
        
        Normal = 5,
        
        Maximum = 7,
        
        Ultra = 9,
    }
    
    /// <summary>
    /// The seven members have widely spaced values from 0 to 98. Any number between them converts
    /// to this type without error but has no name.
    /// </summary>
    public enum CompressionMethod
    {
        
        Stored = 0,
        
        Deflate = 8,
        
        Deflate64 = 9,
        
        BZip2 = 12,
        
        LZMA = 14,
        
        LZMA2 = 19,
        
        PPMd = 98,
    }

    /// <summary>
    /// Runs without gaps from 0 to 13 in declaration order, and default(ConfigTagKey) is Language.
    /// </summary>
    public enum ConfigTagKey
    {

        Language = 0,

        Version = 1,

        Export = 2,

        UTC = 3,

        ActionsConverted = 4,

        MinBEVersion = 5,

        MinFEVersion = 6,

        ProductType = 7,

        Updated = 8,

        Timezone = 9,

        ConfigType = 10,

        AppliedBugFix = 11,

        MasterConfigId = 12,

        VersionFrom = 13,
    }

    /// <summary>
    /// Runs from 0 to 3, and an unset field holds SingleTenant.
    /// </summary>
    public enum ConfigType
    {

        SingleTenant = 0,

        Master = 1,

        Tenant = 2,

        Server = 3,
    }

    public enum ConversionPreferences
    {
        
        PreferMIME = 0,
        
        PreferTNEF = 1,
        
        InternalOnly = 2,
    }
    
    public enum ConvertedEmailContent
    {
        
        PlainTextOnly = 0,
        
        PlainTextAndAttachments = 1,
        
        HtmlAndAttachments = 2,
        
        BothAndAttachments = 3,
    }
    
    public enum CopyToMbxCustomFolderType
    {
        
        SentItems = 0,
        
        MbxRoot = 1,
    }
    
    public enum CopyToMbxReplaceMethod
    {
        
        ReplaceOriginal = 0,
        
        CreateNew = 1,
        
        ReplaceSubjectOnly = 2,
    }
    
    public enum CreditCardMatchType
    {
        
        Probable = 0,
        
        Possible = 1,
        
        Unlikely = 2,
    }
    
    public enum CreditCardPenalty
    {
        
        Conservative = 0,
        
        Aggressive = 1,
    }
    
    public enum CryptAction
    {
        
        Ignore = 0,
        
        Fail = 1,
        
        Process = 2,
    }
    
    public enum CryptCertificateIdentifier
    {
        
        Default = 0,
        
        SubjectKeyIdentifier = 1,
        
        IssuerAndSerialNumber = 2,
    }
    
    /// <summary>
    /// Runs from 0 to 10 in declaration order, so the member at 0, TripleDES, is also the default
    /// of the type.
    /// </summary>
    public enum CryptEncAlg
    {
        
        TripleDES = 0,
        
        DES = 1,
        
        RC2_40 = 2,
        
        RC2_64 = 3,
        
        RC2_128 = 4,
        
        AES_128 = 5,
        
        AES_192 = 6,

        AES_256 = 7,

        AES_GCM_128 = 8,

        AES_GCM_192 = 9,

        AES_GCM_256 = 10,
    }
    
    public enum CryptInMode
    {
        
        Decrypt = 0,
        
        Verify = 1,
        
        DecryptAndVerify = 2,
    }
    
    public enum CryptMethod
    {
        
        PGP = 0,
        
        PGPMIME = 1,
        
        SMIME = 2,
    }
    
    /// <summary>
    /// None is 99, outside the run 0 to 2. Code that treats the members as the range 0 to 2 would
    /// leave None out, while IsDefined finds it.
    /// </summary>
    public enum CryptOutMode
    {
        
        Encrypt = 0,
        
        Sign = 1,
        
        SignAndEncrypt = 2,
        
        None = 99,
    }
    
    public enum CryptReport
    {
        
        No = 0,
        
        AsAttachment = 1,
        
        AsInline = 2,
    }
    
    /// <summary>
    /// The member at 0, SHA_256, is the default of this type, and the remaining members follow in
    /// declaration order up to 7.
    /// </summary>
    public enum CryptSigAlg
    {
        
        SHA_256 = 0,
        
        MD5 = 1,
        
        SHA_1 = 2,
        
        SHA_224 = 3,
        
        SHA_384 = 4,
        
        SHA_512 = 5,
        
        RipeMD160 = 6,
        
        Whirlpool = 7,
    }
    
    public enum DLPAnalyseActionType
    {
        
        Ignored = 0,
        
        Unrestricted = 1,
        
        Warning = 2,
        
        Restricted = 3,
    }
    
    /// <summary>
    /// The values start at 10, so the default 0 has no name. The numbers 10 and 11 also appear in
    /// the next enum, but nothing in the code ties the two types together.
    /// </summary>
    public enum DLPCriteriaMean
    {
        
        MailSizeMean = 10,
        
        BodySizeMean = 11,
        
        RecCountMean = 12,
        
        AttaCountMean = 13,
    }
    
    public enum DLPCriteriaMeanAtta
    {
        
        CountMean = 10,
        
        SizeMean = 11,
    }
    
    /// <summary>
    /// Starts at 0, unlike the two enums above, so default(DLPCriteriaPerDay) is MailCountPerDay.
    /// </summary>
    public enum DLPCriteriaPerDay
    {
        
        MailCountPerDay = 0,
        
        MailSizePerDay = 1,
        
        BodySizePerDay = 2,
        
        RecCountPerDay = 3,
        
        AttaCountPerDay = 4,
    }
    
    public enum DLPCriteriaPerDayAtta
    {
        
        CountPerDay = 0,
        
        SizePerDay = 1,
    }
    
    /// <summary>
    /// Runs from 1 to 6, so an unset field of this type holds the unnamed value 0.
    /// </summary>
    public enum DLPCriteriaType
    {
        
        BLMean = 1,
        
        BLMeanAtta = 2,
        
        BLPerDay = 3,
        
        BLPerDayAtta = 4,
        
        LDPerDay = 5,
        
        LDPerDayAtta = 6,
    }

    /// <summary>
    /// Only 1 and 2 are named, so the default 0 is not a member.
    /// </summary>
    public enum DataProtectionMethod
    {

        Encrypt = 1,

        Obfuscate = 2,
    }

    public enum DatabaseType
    {

        MsSqlServerOle = 0,

        MsSqlServerOdbc = 1,

        MariaDb = 2,

        PostgreSql = 3,

        SQLite = 4,
    }

    /// <summary>
    /// Shares its simple name with members of CfgManip_Action and ItemAction. Inside Root the bare
    /// name Delete refers to this type, while those members are always written with their enum name
    /// in front.
    /// </summary>
    public enum Delete
    {

        Mail = 0,

        Attachments = 1,

        AllAttachments = 2,

        ReplaceOrRemove = 3,
    }

    public enum DkimBodySelection
    {
        
        Html = 0,
        
        Text = 1,
    }
    
    public enum DkimCanonicalization
    {
        
        Simple = 0,
        
        Relaxed = 1,
    }
    
    /// <summary>
    /// Has the same three member names and numbers as the enum declared further down. Because they
    /// are separate types, a value moves from one to the other only through an explicit cast.
    /// </summary>
    public enum DkimVerification
    {
        
        NewestMustMatch = 0,
        
        AllMustMatch = 1,
        
        SenderDomainMustMatch = 2,
    }
    
    public enum EWSExchangeVersion
    {
        
        Exchange2007_SP1 = 0,
        
        Exchange2010 = 1,
        
        Exchange2010_SP1 = 2,
        
        Exchange2010_SP2 = 3,
        
        Exchange2013 = 4,
        
        Exchange2013_SP1 = 5,
        
        Exchange2015 = 6,
        
        Exchange2016 = 7,
    }
    
    public enum EWSScanItemPropertyType
    {
        
        Unknown = 0,
        
        TString = 1,
        
        TNumber = 2,
        
        TBool = 3,
        
        TDate = 4,
        
        TTime = 5,
    }
    
    /// <summary>
    /// [Flags] changes formatting and parsing: value 3 formats as "Appointment, Task", and that
    /// string parses back to 3. The validator still rejects 3, because IsDefined does not combine
    /// members.
    /// </summary>
    [Flags()]
    public enum EWSScanItemType
    {
        
        None = 0,
        
        Appointment = 1,
        
        Task = 2,
        
        Contact = 4,
        
        PostItem = 8,
        
        MeetingMessage = 16,
        
        EmailMessage = 32,
    }
    
    /// <summary>
    /// Has seven single-bit members from 1 to 64 plus None at 0. All seven bits together make 127,
    /// which has no name of its own.
    /// </summary>
    [Flags()]
    public enum EWSScanMbxType
    {
        
        None = 0,
        
        UserMailbox = 1,
        
        SharedMailbox = 2,
        
        LinkedMailbox = 4,
        
        RoomMailbox = 8,
        
        EquipmentMailbox = 16,
        
        DiscoveryMailbox = 32,
        
        PublicFolderMailbox = 64,
    }
    
    public enum EWSScanMode
    {
        
        NewOnly = 0,
        
        NotScanned = 1,
        
        All = 2,
    }
    
    public enum EWSScanType
    {
        
        ScanAll = 0,
        
        ScanAllFromToSpecificDate = 1,
        
        ScanAllFromToNow = 2,
        
        ScanAllFromToLastScan = 3,
    }
    
    public enum EmailBodyType
    {
        
        AnyType = 0,
        
        Text = 1,
        
        Html = 2,
        
        Rtf = 3,
    }
    
    public enum EventlogActionLevel
    {
        
        Error = 0,
        
        Warning = 1,
        
        Success = 2,
    }
    
    /// <summary>
    /// Only the even numbers from 0 to 8 are named, rising in declaration order. Odd values such as
    /// 3 convert to this type but print as digits.
    /// </summary>
    public enum EventlogLevel
    {
        
        Always = 0,
        
        Low = 2,
        
        Medium = 4,
        
        High = 6,
        
        Never = 8,
    }
    
    public enum ExcerptModeCoRE
    {
        
        Words = 0,
        
        Trigrams = 1,
        
        Both = 2,
    }
    
    public enum ExcerptTypeCoRE
    {
        
        None = 0,
        
        TextBody = 1,
        
        HtmlBody = 2,
        
        MajorBodyRaw = 3,
        
        MajorBodyExzerpt = 4,
    }
    
    /// <summary>
    /// Skips 2, so the values are 0, 1 and 3.
    /// </summary>
    public enum ExtensionType
    {
        
        None = 0,
        
        UserDefined = 1,
        
        PrependExtension = 3,
    }
    
    public enum FileHashType
    {
        
        MD5 = 0,
        
        SHA256 = 1,
    }
    
    public enum FileNamePatternType
    {
        
        MSX = 0,
        
        LND = 1,
    }
    
    /// <summary>
    /// Has a single member at 0, which is also the default of the type.
    /// </summary>
    public enum FingerPrintSpecialType
    {
        
        Rfc822Attachment = 0,
    }

    public enum GnuPGVersion
    {

        v1_4 = 0,

        v2_0 = 1,

        v2_2 = 2,
    }

    public enum HTMLContentType
    {
        
        Full = 0,
        
        BodyOuter = 1,
        
        BodyInner = 2,
    }
    
    public enum HeaderExtraction
    {
        
        Raw = 0,
        
        Unfolded = 1,
        
        Uncommented = 2,
        
        Decoded = 3,
    }

    public enum IncomingHandling
    {

        Unchanged = 0,

        TextBodyOnly = 1,

        TextBodyOnlyConvertFromHtml = 2,
    }

    public enum InjectionTarget
    {
        
        BeforeJobs = 0,
        
        AfterJobs = 1,
        
        AllJobs = 2,
        
        NotToBeSent = 3,
    }
    
    /// <summary>
    /// Starts at 1, so a field left at its default holds an unnamed 0.
    /// </summary>
    public enum InsertingClass
    {
        
        System = 1,
        
        JobAction = 2,
        
        JobError = 3,
    }
    
    public enum ItemAction
    {
        
        None = 0,
        
        Copy = 1,
        
        Move = 2,
        
        Delete = 3,
    }
    
    public enum ItemType
    {
        
        Default = 0,
        
        Vsapi = 1,
        
        NoReinject = 2,
    }
    
    public enum JobAction
    {
        
        None = 0,
        
        DeleteAttachment = 1,
        
        DeleteMail = 2,
    }
    
    public enum JobErrorAction
    {
        
        DiscardAndSkip = 0,
        
        SaveAndSkip = 1,
        
        SaveAndContinue = 2,
    }
    
    /// <summary>
    /// Runs from 0 to 6, and JobNone at 0 is the default.
    /// </summary>
    public enum JobResult
    {
        
        JobNone = 0,
        
        JobDone = 1,
        
        JobRestricted = 2,
        
        JobWarning = 3,
        
        JobError = 4,
        
        JobSystemError = 5,
        
        JobMoveToLongterm = 6,
    }
    
    /// <summary>
    /// Has three numeric blocks: 0 to 76 here, then 1001 to 1022 and 2001 to 2008 further down. The
    /// gaps between the blocks contain no members.
    /// </summary>
    public enum JobTypes
    {
        
        JobEMH = 0,
        
        JobTest = 1,
        
        JobWDFP = 2,
        
        JobWDMailSize = 3,
        
        JobWDFPSize = 4,
        
        JobWDVirus = 5,
        
        JobSafe = 6,
        
        JobTrailer = 7,
        
        JobCWContent = 8,
        
        JobCWAddress = 9,
        
        JobCWRecipient = 10,
        
        JobCWUrl = 11,
        
        JobCWFlood = 12,
        
        JobTestFunction = 13,
        
        JobSimpleAction = 14,
        
        JobCheckServerProc = 15,
        
        JobPostProcessing = 16,
        
        JobRichtextToMime = 17,
        
        JobSpam = 18,
        
        JobAVAPI = 19,
        
        JobCryptOutgoing = 20,
        
        JobCryptIncoming = 21,
        
        JobCryptImport = 22,
        
        JobTestIniString = 23,
        
        JobCoRE = 24,
        
        JobDCC = 25,
        
        JobUserRequest = 26,
        
        JobCWXBlock = 27,
        
        JobBridgeGenericEP = 28,
        
        JobJournaling = 29,
        
        JobArchive = 30,
        
        JobRPost = 31,
        
        JobWebCrypt = 32,
        
        JobQuarantineResend = 33,
        
        JobWDChecker = 34,
        
        JobConvertToPDF = 35,
        
        JobConvertCmdline = 36,
        
        JobCompression = 37,
        
        JobPDFCrypt = 38,
        
        JobRemoteProcess = 39,
        
        JobCWCreditCard = 40,
        
        JobSharePoint = 41,
        
        JobIDGard = 42,
        
        JobConnections = 43,
        
        JobCryptProImport = 44,
        
        JobDecompression = 45,
        
        JobPdfCrypt2 = 46,
        
        JobDLPReview = 47,
        
        JobDLPCollect = 48,
        
        JobDLPAnalyse = 49,
        
        JobWDUrlScan = 50,
        
        JobConnectWorkflow = 51,
        
        JobWDVirusSandbox = 52,
        
        JobWDPdfProtect = 53,
        
        JobPdfCryptSigEnc = 54,
        
        JobPdfCryptVer = 55,
        
        JobCLJournal = 56,
        
        JobCLAction = 57,
        
        JobWDVirusAdvanced = 58,
        
        JobCWContentDBScan = 59,
        
        JobWDFPDBScan = 60,
        
        JobSimpleActionDBScan = 61,
        
        JobCWCreditCardDBScan = 62,
        
        JobCWClean = 63,
        
        JobPostProcessDBScan = 64,
        
        JobWDVirusDBScan = 65,

        JobDkimCreate = 66,

        JobDkimValidate = 67,

        JobCopyToMailbox = 68,

        JobWebCryptSMTP = 69,

        JobHealthCheck = 70,

        JobExtractVariable = 71,

        JobBridgeAzureBlob = 72,

        JobWDCleanMacro = 73,

        JobPreSkipMail = 74,

        JobSpfValidate = 75,

        JobDlpAi = 76,

        /// <summary>
        /// The second block starts here and continues without gaps to 1022, which makes 22 members.
        /// </summary>
        JobLndMailWall = 1001,

        JobLndMailCrypt = 1002,

        JobLndMailClerk = 1003,

        JobLndMailSpy = 1004,

        JobLndMailBudget = 1005,

        JobLndMailFlash = 1006,

        JobLndMailSafe = 1007,

        JobLndMailReview = 1008,

        JobLndMailSplit = 1009,

        JobLndMailTrailer = 1010,

        JobLndMailWatchdog = 1011,

        JobLndMailWall2 = 1012,

        JobLndMailUrlScan = 1013,

        JobLndMailBridge = 1014,

        JobLndMailAction = 1015,

        JobLndMailKMS = 1016,

        JobLndMailSmart = 1017,

        JobLndMailBlackWhitelist = 1018,

        JobLndMailCopyBack = 1019,

        JobLndMailTryout = 1020,

        JobLndMailWallAction = 1021,

        JobLndMailHealthCheck = 1022,

        /// <summary>
        /// The third block runs from 2001 to 2008, which makes eight members.
        /// </summary>
        JobLndDbWatchdog = 2001,

        JobLndDbAction = 2002,

        JobLndDbSmart = 2003,

        JobLndDbBridge = 2004,

        JobLndDbSummary = 2005,

        JobLndDbWall2 = 2006,

        JobLndDbQuarantineIndex = 2007,

        JobLndDbWallAction = 2008,
    }
    
    public enum JournalingType
    {
        
        AsOriginal = 0,
        
        AsAttachment = 1,
    }
    
    /// <summary>
    /// Runs from 1 to 3, so the default 0 is unnamed.
    /// </summary>
    public enum LNDAttachmentDependency
    {
        
        atdpWithoutAttachment = 1,
        
        atdpWithAttachment = 2,
        
        atdpRunAlways = 3,
    }
    
    /// <summary>
    /// bTrue is 1 and bFalse is 2, so neither member is 0. Code that tests a value of this type
    /// against zero matches neither member.
    /// </summary>
    public enum LNDBoolWith1and2
    {
        
        bTrue = 1,
        
        bFalse = 2,
    }
    
    /// <summary>
    /// Has ten values spread from 1 to 1282, with some members at adjacent numbers (768 and 769,
    /// 1024 and 1025, 1280 to 1282). No member is 0.
    /// </summary>
    public enum LNDFieldType
    {
        
        ftRichText = 1,
        
        ftAttachedObject = 3,
        
        ftMIMEPart = 25,
        
        ftNumber = 768,
        
        ftNumberList = 769,
        
        ftTimeDate = 1024,
        
        ftTimeDateListOrRange = 1025,
        
        ftText = 1280,
        
        ftTextList = 1281,
        
        ftRFC822Text = 1282,
    }
    
    public enum LNDJobIsCritical
    {
        
        jcNo = 0,
        
        jcInitializationError = 1,
        
        jcInitAndRuntimeError = 2,
    }
    
    public enum LNDLazyRuleEvaluation
    {
        
        lreDependOnJobAndGlobalConf = 0,
        
        lreYes = 1,
        
        lreNo = 2,
    }
    
    /// <summary>
    /// Runs from 0 to 9 in declaration order, and the member at 0 is the default.
    /// </summary>
    public enum LNDLogLevel
    {
        
        NotesIniValue = 0,
        
        FatalError = 1,
        
        SevereError = 2,
        
        AnyError = 3,
        
        VeryImportantMessages = 4,
        
        ImportantMessages = 5,
        
        Messages = 6,
        
        SmallDebugProtocol = 7,
        
        ExactDebugProtocol = 8,
        
        FullDebugProtocol = 9,
    }
    
    /// <summary>
    /// Its values are single bits (2, 8, 32, 128) plus 65535, but the enum has no [Flags]
    /// attribute. ToString of a sum such as 10 therefore prints "10" rather than a list of names.
    /// </summary>
    public enum LNDOperatingSystem
    {

        osWindows = 2,

        osAIX = 8,
        
        osSolaris = 32,
        
        osLinux = 128,
        
        /// <summary>
        /// 65535 is 0xFFFF, so its bits include each of the four values above. It is still just a
        /// named number, and its validator accepts it only because it is listed.
        /// </summary>
        osAll = 65535,
    }

    public enum LicenseType
    {

        Unknown = 0,

        Original = 1,

        Special = 2,

        Additional = 3,

        Tenant = 4,
    }

    public enum LNDRuleErrorBehavior
    {
        
        rebDoNotRunJob = 0,
        
        rebRunJob = 1,
        
        rebTreatAsJobError = 2,
    }
    
    /// <summary>
    /// Skips 2, so the values are 0, 1 and 3.
    /// </summary>
    public enum LNDRuleEvaluationMode
    {
        
        remAsInGlobalParam = 0,
        
        remBeforeAllJobs = 1,
        
        remBeforeTheJob = 3,
    }
    
    public enum LNDRuleRelation
    {
        
        rrAtLeastOne = 1,
        
        rrAll = 2,
    }
    
    /// <summary>
    /// Is a [Flags] enum with NoFlag at 0 and six single bits up to 64. A combined value such as 9
    /// formats as "NoMailFlag, EncryptedFlag", but its validator rejects it.
    /// </summary>
    [Flags()]
    public enum LocFlags
    {
        
        NoFlag = 0,
        
        NoMailFlag = 1,
        
        VSAPIFlag = 2,
        
        HideExcerptFlag = 4,
        
        EncryptedFlag = 8,
        
        ReviewEntryFlag = 16,
        
        UserEntryFlag = 32,

        OutboundEntryFlag = 64,
    }
    
    public enum LocResults
    {
        
        OK = 0,
        
        SystemNotInitialized = 1,
        
        NoLocations = 2,
        
        LocationNotFound = 3,
        
        NoDetailsForMailKey = 4,
        
        NoScheduler = 5,
        
        UnknownMailKey = 6,
        
        OldConfigurationKey = 7,
        
        DirCtxNotInitialized = 8,
        
        SummaryNotFound = 9,
    }
    
    public enum LocSumCollectType
    {
        
        AllMails = 0,
        
        NewMailsOnly = 1,
        
        MailsOlderThan = 2,
        
        NotReviewedOnly = 3,
    }
    
    /// <summary>
    /// Declares Unknown last with value -1, so declaration order does not match numeric order. The
    /// default of the type is Quarantine (0), not Unknown.
    /// </summary>
    public enum LocationType
    {
        
        Quarantine = 0,
        
        Safe = 1,
        
        Badmail = 2,
        
        Queue = 3,
        
        Mailprocessing = 4,
        
        Classificator = 5,
        
        Bridge = 6,
        
        Audit = 7,
        
        Review = 8,

        ClerkRetroactive = 9,

        Template = 10,

        Dynamic = 11,

        Unknown = -1,
    }

    public enum LogLevel
    {

        None = 0,

        Minimal = 1,

        Verbose = 2,

        Noisy = 3,
    }

    /// <summary>
    /// Runs from 0 to 23 and then jumps to 100 for its last member. Unknown at 0 is the default.
    /// </summary>
    public enum MemberType
    {
        
        Unknown = 0,
        
        Group = 1,
        
        User = 2,
        
        Contact = 3,
        
        UserDefined = 4,
        
        Administrator = 5,
        
        Internal = 6,
        
        External = 7,
        
        All = 8,
        
        GroupMembers = 9,
        
        OrganizationalUnit = 10,
        
        AddresslistGlobal = 11,
        
        AddresslistSpecial = 12,
        
        DynamicDL = 13,
        
        Ressource = 14,
        
        MailboxDatabase = 15,
        
        PublicFolderDatabase = 16,
        
        SharedMailboxDatabase = 17,
        
        LinkedMailboxDatabase = 18,
        
        RoomMailboxDatabase = 19,
        
        EquipmentMailboxDatabase = 20,
        
        DiscoverySearchMailboxDatabase = 21,
        
        PublicFolderDatabaseE2K10 = 22,
        
        MasterGroup = 23,
        
        LNDNotesAddress = 100,
    }
    
    public enum NotificationFrequency
    {
        
        EveryTime = 0,
        
        Once = 1,
    }
    
    public enum NotificationInlineFallback
    {
        
        SeparateMail = 0,
        
        OmitNotification = 1,
    }
    
    /// <summary>
    /// Both is 3, which equals 1 + 2, but without [Flags] ToString of 3 simply gives "Both". No
    /// member is 0.
    /// </summary>
    public enum NotificationMode
    {
        
        Mail = 1,
        
        SMS = 2,
        
        Both = 3,
    }
    
    /// <summary>
    /// A [Flags] enum with only Default (0) and Password (1), so every bit combination of the two
    /// is a named value.
    /// </summary>
    [Flags()]
    public enum NotificationReason
    {
        
        Default = 0,
        
        Password = 1,
    }
    
    /// <summary>
    /// Runs from 1 to 8, so the default 0 is unnamed.
    /// </summary>
    public enum NotificationRecipient
    {
        
        Administrator = 1,
        
        MailSender = 2,
        
        MailRecipients = 3,
        
        Others = 4,
        
        Avapi = 5,
        
        ExplicitSender = 6,
        
        ExplicitRecipient = 7,
        
        FirstRecipientOnly = 8,
    }

    public enum PGPClientHandling
    {

        ProcessAll = 0,

        ProcessAllTextBodyOnly = 1,

        ProcessBodiesOnly = 2,

        ProcessTextBodyOnly = 3,

        ProcessAttachmentsOnly = 4,
    }

    public enum PGPHeaderHandling
    {

        SellenorChangeHeader = 0,

        PGPUniversal = 1,

        OldCompatibility = 2,
    }

    /// <summary>
    /// Has four single bits from 1 to 8 plus None at 0. For example, 5 formats as "ConsiderSender,
    /// ConsiderEMailId" but fails its validator.
    /// </summary>
    [Flags()]
    public enum PasswordEntryFlags
    {
        
        None = 0,
        
        ConsiderSender = 1,
        
        ConsiderRecipient = 2,
        
        ConsiderEMailId = 4,
        
        RecipientIsDomain = 8,
    }
    
    /// <summary>
    /// Has single bits 1, 2 and 4 plus None at 0. All three bits together make 7, which has no
    /// name.
    /// </summary>
    [Flags()]
    public enum PdfAnnotation
    {
        
        None = 0,
        
        Uri = 1,
        
        File = 2,
        
        JScript = 4,
    }
    
    public enum PdfCrypt2BodyType
    {
        
        Html = 0,
        
        Text = 1,
        
        /// <summary>
        /// Stands at 42, apart from 0 and 1, so 2 through 41 have no name.
        /// </summary>
        DetectByInputMail = 42,
    }
    
    public enum PdfCrypt2EncAlg
    {
        
        AES_128 = 0,
        
        AES_256 = 1,
        
        AES_256_R6 = 2,
    }
    
    /// <summary>
    /// Has a single member at 0, which is also the default of the type.
    /// </summary>
    public enum PdfCrypt2SigAlg
    {
        
        SHA_256 = 0,
    }
    
    public enum PdfEditRestriction
    {
        
        None = 0,
        
        Comment = 1,
        
        All = 2,
    }
    
    /// <summary>
    /// Unknown is -1 and None is 0, so the default of the type is None rather than Unknown.
    /// </summary>
    public enum Permission
    {
        
        Unknown = -1,
        
        None = 0,
        
        Allowed = 1,
        
        Denied = 2,
    }
    
    public enum ProcessedEMailType
    {
        
        Latest = 1,
        
        Biggest = 2,
        
        Slowest = 3,
    }
    
    /// <summary>
    /// Runs from 1 to 4, so an unset field holds the unnamed value 0.
    /// </summary>
    public enum ProductTypes
    {
        
        MSX = 1,
        
        SMTP = 2,
        
        MSX2007 = 3,
        
        Haraka = 4,
    }
    
    /// <summary>
    /// Has 192 members numbered 1 to 192 in declaration order. The default 0 has no name.
    /// </summary>
    public enum ProgramIcons
    {
        
        ADContact = 1,
        
        ADGroup = 2,
        
        ADGroupMembers = 3,
        
        ADSpecial = 4,
        
        ADUser = 5,
        
        ADUserDefined = 6,
        
        ArrowDown = 7,
        
        ArrowUp = 8,
        
        Domain = 9,
        
        EPAntivirus = 10,
        
        EPAntivirusFolder = 11,
        
        EPRoot = 12,
        
        EPRun = 13,
        
        FilePattern1 = 14,
        
        FilePatternData = 15,
        
        FilePatterns_Category = 16,
        
        FPRoot1 = 17,
        
        Global_Settings = 18,
        
        JobsTemplateRoot = 19,
        
        job_dog = 20,
        
        job_dog_inactive = 21,
        
        job_tack = 22,
        
        job_tack_inactive = 23,
        
        job_wall = 24,
        
        job_wall_inactive = 25,
        
        Lang_French = 26,
        
        Lang_German = 27,
        
        Lang_Portuguese = 28,
        
        Lang_US = 29,
        
        MissingIcon = 30,
        
        Monitor = 31,
        
        Notification = 32,
        
        NotificationFolder = 33,
        
        NotificationTemplate = 34,
        
        JobsTransportRoot = 35,
        
        JobsStoreRoot = 36,
        
        Quarantine = 37,
        
        QuarantineFolder = 38,
        
        QuarantineItem = 39,
        
        ReturnCodeMap = 40,
        
        PolicyRoot = 41,
        
        SafeArchiveFS = 42,
        
        SaveConfig = 43,
        
        Server = 44,
        
        ToolbarDisable = 45,
        
        ToolbarEnable = 46,
        
        ToolbarFilter = 47,
        
        ToolbarFilterDelete = 48,
        
        ToolbarNew = 49,
        
        TrailerDocument = 50,
        
        TrailerFolder = 51,
        
        Word = 52,
        
        Wordlist = 53,
        
        File = 54,
        
        Deactivated = 55,
        
        job_dog_template = 56,
        
        job_wall_template = 57,
        
        job_tack_template = 58,
        
        EPAntivirus_inactive = 59,
        
        TrailerDocument_inactive = 60,
        
        OEM_HBEDV = 61,
        
        QuarantineItemResent = 62,
        
        job_crypt = 63,
        
        job_crypt_inactive = 64,
        
        job_crypt_template = 65,
        
        AddressListFolder = 66,
        
        EPCryptFolder = 67,
        
        CryptChannelMap = 68,
        
        KeyValueMapEntry = 69,
        
        EPPGP = 70,
        
        EPSMIME = 71,
        
        ADAddresslistGlobal = 72,
        
        ADAddresslistSpecial = 73,
        
        SearchUser = 74,
        
        Statistics = 75,
        
        StatisticsFolder = 76,
        
        job_unknown = 77,
        
        job_unknown_template = 78,
        
        job_unknown_inactive = 79,
        
        ADOrganizationalUnit = 80,
        
        Lang_Belgian = 81,
        
        GeneralSettings = 82,
        
        GivenTime = 83,
        
        LocationSummary = 84,
        
        LocationSummaryFolder = 85,
        
        Classificator = 86,
        
        DCC = 87,
        
        DCCFolder = 88,
        
        ClassificatorFolder = 89,
        
        ClassificatorCat = 90,
        
        EnginesFolder = 91,
        
        TemplatesFolder = 92,
        
        BridgeFolder = 93,
        
        BridgeLocation = 94,
        
        General = 95,
        
        QuarantineItemVSAPI = 96,
        
        QuarantineItemInvalid = 97,
        
        ADDynamicDL = 98,
        
        job_bridge = 99,
        
        job_bridge_inactive = 100,
        
        job_bridge_template = 101,
        
        EPBridge = 102,
        
        EPBridgeFolder = 103,
        
        StatisticsAdvanced = 104,
        
        DirectionAll = 105,
        
        DirectionInternal = 106,
        
        DirectionInbound = 107,
        
        DirectionOutbound = 108,
        
        DirectionUserdefined = 109,
        
        EPArchive = 110,
        
        EPArchiveFolder = 111,
        
        job_archive = 112,
        
        job_archive_inactive = 113,
        
        job_archive_template = 114,
        
        DBConnection = 115,
        
        DBConnectionFolder = 116,
        
        EPWebCrypt = 117,
        
        EPSASI = 118,
        
        EPSASIFolder = 119,
        
        TrailerPatternFolder = 120,
        
        TrailerPattern = 121,
        
        ProxyFolder = 122,
        
        Proxy = 123,
        
        EPSPACE = 124,
        
        TrailerImageFolder = 125,
        
        TrailerImageCategory = 126,
        
        TrailerImage = 127,
        
        EPKMS = 128,
        
        EPKMSFolder = 129,
        
        CryptChannelMapFolder = 130,
        
        CryptFolder = 131,
        
        TrailerDocumentFolder = 132,
        
        Regex = 133,
        
        Regex_inactive = 134,
        
        job_convert = 135,
        
        job_convert_inactive = 136,
        
        job_convert_template = 137,
        
        EPPDFCrypt = 138,
        
        EPWincert = 139,
        
        EPWincert_inactive = 140,
        
        TrailerPatternRegex = 141,
        
        PrivacyQuarantine = 142,
        
        EPKMS_inactive = 143,
        
        EPPGP2 = 144,
        
        EPSMIME2 = 145,
        
        ADRessource = 146,
        
        TrailerAttachment = 147,
        
        TrailerAttaCategory = 148,
        
        TrailerAttaFolder = 149,
        
        TrailerAttaVCard = 150,
        
        TrailerImageQRCode = 151,
        
        TrailerImagePersonal = 152,
        
        TrailerAttaBinary = 153,
        
        job_connect = 154,
        
        job_connect_inactive = 155,
        
        job_connect_template = 156,
        
        EPConnect = 157,
        
        EPConnectFolder = 158,
        
        QuarantineReviewFolder = 159,
        
        LocItemReviewBlocked = 160,
        
        LocItemReviewReleased = 161,
        
        job_pdfcrypt = 162,
        
        job_pdfcrypt_inactive = 163,
        
        job_pdfcrypt_template = 164,
        
        job_DLP = 165,
        
        job_DLP_inactive = 166,
        
        job_DLP_template = 167,
        
        EPSASI_inactive = 168,
        
        EPSASIFolder_inactive = 169,
        
        DLPConfig = 170,
        
        DLPMod = 171,
        
        DLPCrit = 172,
        
        DLPCrit_inactive = 173,
        
        LockConfig = 174,
        
        UnlockConfig = 175,
        
        EPKAS = 176,
        
        EPKAS_inactive = 177,
        
        EPPGP2_inactive = 178,
        
        EPArchive_inactive = 179,
        
        EPConnect_inactive = 180,
        
        job_clerk = 181,
        
        job_clerk_inactive = 182,
        
        job_clerk_template = 183,
        
        ClerkFolder = 184,
        
        ClerkLocation = 185,
        
        EWSScanConfigRoot = 186,
        
        EWSScanConfigCat = 187,
        
        EWSScanConfigCat_inactive = 188,
        
        CryptChannelMap_inactive = 189,
        
        ADMasterGroup = 190,
        
        QuarantineItemResentSubjectExt = 191,

        QuarantineItemOutbound = 192,
    }
    
    public enum ProxySettings
    {
        
        None = 0,
        
        System = 1,
        
        Server = 2,
        
        Custom = 3,
    }
    
    /// <summary>
    /// The member called Default has value 1, while default(PstFormatType) is 0, which has no name.
    /// The two are not the same value.
    /// </summary>
    public enum PstFormatType
    {
        
        Default = 1,
        
        Unicode = 2,
        
        Ansi = 3,
    }

    public enum PwdMgmtGenType
    {

        PerEmail = 0,

        PerRecipient = 1,

        PerSenderRecipient = 2,
    }

    public enum PwdMgmtRetention
    {

        KeepForever = 0,

        DeleteByUse = 1,

        DeleteByRequest = 2,

        DeleteByCreation = 3,
    }

    /// <summary>
    /// Only 6 and 7 are named, so the default 0 and the values 1 to 5 are not members.
    /// </summary>
    public enum PwdMgmtTagId
    {

        LastMaintenance = 6,

        DataVersion = 7,
    }

    /// <summary>
    /// Has no member at 0, so an unset field holds a value its validator rejects.
    /// </summary>
    [Flags()]
    public enum QuarantineMailActionFlags
    {
        
        DefaultFlag = 1,
        
        AdvancedFlag = 2,
        
        DeleteFlag = 4,
        
        /// <summary>
        /// 7 is 1 | 2 | 4. Because it is named, ToString of 7 gives "AnyFlag" rather than the three
        /// separate names.
        /// </summary>
        AnyFlag = 7,
    }
    
    public enum QuarantineMailBehavior
    {
        
        UseJobDefault = 0,
        
        UseOriginalMail = 1,
        
        UseProcessedMail = 2,
    }
    
    /// <summary>
    /// Value 3 has both single bits set and formats as "InboundFlag, OutboundFlag", yet it is not a
    /// defined member.
    /// </summary>
    [Flags()]
    public enum QuarantineViewDirection
    {
        
        NoFlag = 0,
        
        InboundFlag = 1,
        
        OutboundFlag = 2,
    }
    
    /// <summary>
    /// Runs from 1 to 6, so the default 0 is unnamed.
    /// </summary>
    public enum RemoteTest
    {
        
        ScannerTest = 1,
        
        Tnef2MimeTest = 2,
        
        DCCTest = 3,
        
        ArchiveTest = 4,
        
        EngineUpdate = 5,
        
        ConnectTest = 6,
    }

    public enum ReturnCodeMeaningType
    {

        OK = 0,

        Error = 1,

        Virus = 2,

        Denied = 3,

        Ignore = 4,

        ErrorReInit = 5,

        MoveToLongterm = 6,

        Custom = 7,
    }
    
    public enum ReviewStatus
    {
        
        NotReviewed = 0,
        
        Blocked = 1,
        
        Released = 2,
        
        ReleasedExtSubj = 3,
    }
    
    public enum SPCheckinType
    {
        
        NoCheckin = 0,
        
        MinorCheckin = 1,
        
        MajorCheckin = 2,
        
        OverwriteCheckin = 3,
    }
    
    public enum SPFileExistsAction
    {
        
        DoNothing = 0,
        
        Overwrite = 1,
        
        CheckoutOverwrite = 2,
        
        CancelWithError = 3,
        
        CancelWithSuccess = 4,
        
        OverwriteFileAndVersion = 5,
        
        OverwriteFileNewVersion = 6,
    }
    
    public enum SPPredicate
    {
        
        OneUploaded = 0,
        
        AllUploaded = 1,
    }
    
    public enum SafeIntervalType
    {
        
        ByTime = 0,
        
        BySize = 1,
    }
    
    public enum SandboxOperationMode
    {
        
        NoCheckHashAndUpload = 0,
        
        CheckHashOnly = 1,
        
        UploadNoWait = 2,
        
        UploadAndWait = 3,
    }
    
    public enum SandboxTargetURL
    {
        
        International = 0,
        
        Germany = 1,
        
        Europe = 2,
        
        UK = 3,
    }
    
    public enum Savapi2ApcMode
    {
        
        CheckOnly = 1,
        
        Full = 2,
    }
    
    public enum ScanCollectionMode
    {
        
        All = 0,
        
        OneAtLeast = 1,
    }
    
    /// <summary>
    /// A [Flags] enum whose members are Default at 0 and single bits 1, 2 and 4. All three bits
    /// together make 7, which is unnamed.
    /// </summary>
    [Flags()]
    public enum SenderMailbox
    {
        
        Default = 0,
        
        SmtpSender = 1,
        
        HeaderFrom = 2,
        
        HeaderSender = 4,
    }
    
    public enum SmimeEncPadding
    {
        
        Default = 0,
        
        OAEP = 1,
    }
    
    public enum SmimeSigPadding
    {
        
        Default = 0,
        
        PSS = 1,
    }

    /// <summary>
    /// Invalid is 0, so a field left unset reads as Invalid.
    /// </summary>
    public enum SmtpSecurity
    {

        Invalid = 0,

        NoTLS = 1,

        STARTTLS_OPT = 2,

        STARTTLS = 3,

        TLS = 4,
    }

    public enum SophosSXLRiskLevel
    {

        RiskHigh = 0,

        RiskMedium = 1,

        RiskLow = 2,
    }

    public enum SpamCritRes
    {
        
        Action_OK = 0,
        
        Action_Def = 1,
        
        Action_ComLow = 2,
        
        Action_ComHigh = 3,
        
        Action_None = 4,
    }
    
    public enum SpamCritTypes
    {
        
        Definitive = 1,
        
        Combined = 2,
    }
    
    /// <summary>
    /// Skips 2, so the values are 0, 1 and 3 through 12.
    /// </summary>
    public enum SpecialAddressList
    {
        
        Administrators = 0,
        
        All = 1,
        
        Internal = 3,
        
        External = 4,
        
        NotificationSender = 5,
        
        NotificationReply = 6,
        
        MailSender = 7,
        
        MailRecipients = 8,
        
        DirectoryUsers = 9,
        
        LocalMailbox = 10,
        
        NullRecipient = 11,
        
        Contact = 12,
    }
    
    public enum SpfVerification
    {
        
        NewestMustMatch = 0,
        
        AllMustMatch = 1,
        
        SenderDomainMustMatch = 2,
    }

    /// <summary>
    /// Runs from 0 to 64 except for 17 and 18, in declaration order.
    /// </summary>
    public enum StatisticsResults
    {

        Unrestricted = 0,

        CWADRestrictedRecipient = 1,

        CWCORestrictedWord = 2,

        CWRCTooManyRecipients = 3,

        WDFPFingerprintFound = 4,

        WDFPSFingerprintSizeFound = 5,

        WDVSRestricted = 6,

        WDVSCleaned = 7,

        WDVSViral = 8,

        WDMSMailTooBig = 9,

        WDCHRestricted = 10,

        SpamLow = 11,

        SpamMedium = 12,

        SpamHigh = 13,

        DccRestricted = 14,

        CoreRestricted = 15,

        CWXBRestrictedImage = 16,

        /// <summary>
        /// The numbering jumps from 16 to 19 here, so 17 and 18 have no name.
        /// </summary>
        BridgeDenied = 19,

        XXSTKAArchiveError = 20,

        STKAArchiveSuccess = 21,

        TRSuccess = 22,

        CYSuccess = 23,

        CVSuccess = 24,

        BRSuccess = 25,

        SASuccess = 26,

        CWCCRestricted = 27,

        SPSuccess = 28,

        URNotExecuted = 29,

        URExecuted = 30,

        TSRestricted = 31,

        IDGSuccess = 32,

        IBMCONSuccess = 33,

        PCYSuccess = 34,

        DLPReviewRestricted = 35,

        DLPCollectSuccess = 36,

        DLPAnalyseSafe = 37,

        DLPAnalyseWarning = 38,

        DLPAnalyseRestricted = 39,

        WDUSRestricted = 40,

        CONWFSuccess = 41,

        MoveToLongterm = 42,

        WDPDFPRestricted = 43,

        CLActionExecuted = 44,

        CLJournaled = 45,

        CWCLCleaned = 46,

        BridgeSafeQueued = 47,

        DBScanScanned = 48,

        SophosFilesScanned = 49,

        SophosSxlLookup = 50,

        SophosSandboxUpload = 51,

        SophosTotalMalwareFound = 52,

        SophosSxlMalwareFound = 53,

        SophosSandboxMalwareFound = 54,

        WDVSCustom = 55,

        DkimCreated = 56,

        DkimValidated = 57,

        CopyToMailboxSuccess = 58,

        ExtractVariableSuccess = 59,

        BridgeAzureBlobSuccess = 60,

        CleanMacroSuccess = 61,

        SpfValidated = 62,

        DlpAiConfident = 63,

        DlpAiProbable = 64,
    }

    public enum StoreTypes
    {
        
        PrivateStore = 0,
        
        PublicStore = 1,
        
        AllStores = 2,
    }
    
    /// <summary>
    /// Runs from 0 to 5, and NeverSynced at 0 is the default.
    /// </summary>
    public enum SyncStatusType
    {
        
        NeverSynced = 0,
        
        SyncInProgress = 1,
        
        RecheckInProgress = 2,  
        
        ErrorRetry = 3,
        
        IdleOk = 4,
        
        IdleError = 5,
    }
    
    /// <summary>
    /// A [Flags] enum with three single bits and None at 0. Value 3 formats as "Config, License"
    /// but fails its validator.
    /// </summary>
    [Flags()]
    public enum SynchronizationMode
    {
        
        None = 0,
        
        Config = 1,
        
        License = 2,
        
        LDIF = 4,
    }
    
    public enum SystemErrorType
    {
        
        BadMailFormat = 1,
        
        MailProcessingError = 2,
    }
    
    /// <summary>
    /// Runs from 0 to 21 without 5.
    /// </summary>
    public enum TemplateType
    {
        
        General = 0,
        
        Summary = 1,
        
        Watchdog = 2,
        
        Wall = 3,
        
        Crypt = 4,
        
        /// <summary>
        /// Value 5 is skipped just before this member, so 4 is followed by 6.
        /// </summary>
        VSAPI = 6,
        
        Bridge = 7,
        
        Userlist = 8,
        
        Archive = 9,
        
        Combiner = 10,
        
        Trailer = 11,
        
        Convert = 12,
        
        Connect = 13,
        
        JobType = 14,
        
        Quarantine = 15,
        
        PDFCrypt2 = 16,
        
        PwdManagement = 17,

        DLP = 18,

        Clerk = 19,

        Admin = 20,

        QuarantineAction = 21,
    }
    
    public enum TextFilter
    {
        
        Userdefined = 0,
        
        English = 1,
        
        German = 2,
    }
    
    /// <summary>
    /// Has a single member at 0, so Hourly is also the default of the type.
    /// </summary>
    public enum TimeIntervals
    {
        
        Hourly = 0,
    }
    
    public enum TimeWindow
    {
        
        Today = 0,
        
        ThisWeek = 1,
        
        ThisMonth = 2,
    }

    /// <summary>
    /// The numbers 0 to 4 follow declaration order, and Weekly at 0 is the default.
    /// </summary>
    public enum TimerTypes
    {

        Weekly = 0,

        Hourly = 1,

        Daily = 2,

        Monhtly = 3,

        Quarterly = 4,
    }

    public enum TrailerAttaType
    {

        VCard = 0,

        Binary = 1,

        Custom = 2,
    }

    public enum TrailerImageFormat
    {

        GIF = 0,

        JPG = 1,

        PNG = 2,
    }

    public enum TrailerImgType
    {

        Internal = 0,

        Personal = 1,

        QRCode = 2,
    }

    public enum TrailerPlaceholderDelim
    {

        SquareBrackets = 0,

        PercentSign = 1,

        None = 2,
    }

    public enum TrailerPlaceholderRepl
    {

        FirstOnly = 0,

        ReplaceAll = 1,

        ReplaceFirstDelRemain = 2,
    }

    public enum TrailerPosPatType
    {

        Literal = 0,

        ICURegEx = 1,

        MSXRegEx = 2,

        LNDRegEx = 3,
    }

    public enum TrailerPosition
    {
        
        Bottom = 0,
        
        Top = 1,
        
        Inline = 2,
        
        Variable = 3,
    }
    
    public enum UAQRequestHttpType
    {
        
        Off = 0,
        
        InternalServer = 1,
        
        WebClient = 2,
        
        WebClientWithInternalServer = 3,
    }
    
    public enum UpdateHandlerType
    {
        
        SimpleCall = 0,
        
        SerializedConfigData = 1,
    }
    
    public enum UpdateTenantType
    {
        
        Deploy = 0,
        
        Undeploy = 1,
        
        Sync = 2,
    }
    
    /// <summary>
    /// Illegal is -1 and ReleaseMail is 0, so an unset field reads as ReleaseMail.
    /// </summary>
    public enum UserRequestAction
    {
        
        Illegal = -1,
        
        ReleaseMail = 0,
        
        RequestMail = 1,
        
        RemoveMail = 2,
        
        AddToUserlist = 3,
        
        RemoveFromUserlist = 4,
        
        SendUserlist = 5,
        
        ClearUserlist = 6,
        
        SendRecentlyAdded = 7,
        
        BlockMail = 8,
        
        SendPassword = 9,
        
        ReleaseMailExtendSubject = 10,
        
        RequestMailExtendSubject = 11,
        
        ReleaseMailToMailbox = 12,
    }
    
    /// <summary>
    /// Unknown is -1, so the default of the type is Quarantine (0).
    /// </summary>
    public enum UserRequestType
    {
        
        Unknown = -1,
        
        Quarantine = 0,
        
        Whitelist = 1,
        
        Blacklist = 2,
        
        PasswordManager = 3,
    }

    public enum UserlistType
    {

        Whitelist = 0,

        Blacklist = 1,
    }

    public enum VSAPIActionType
    {
        
        Block = 0,
        
        LetPassAsNotViral = 1,
        
        Replace = 2,
        
        ReturnFailure = 3,
        
        UseGlobalDefault = 4,
    }
    
    public enum WFAction
    {
        
        CreateWorkflow = 0,
        
        CreateDocument = 1,
        
        CreateAndStartWorkflow = 2,
    }
    
    /// <summary>
    /// A [Flags] enum of seven single bits with no zero member, so default(WeekDays) is unnamed.
    /// All seven bits together make 127, which ToString lists as all seven names separated by
    /// commas.
    /// </summary>
    [Flags()]
    public enum WeekDays
    {
        
        Monday = 1,
        
        Tuesday = 2,
        
        Wednesday = 4,
        
        Thursday = 8,
        
        Friday = 16,
        
        Saturday = 32,
        
        Sunday = 64,
    }
}
}
