/*
 * Declares absence operations. It covers queries in four scopes (all, mine as absentee, mine as
 * deputy, visible but not mine), each as a filtered and a paged form, plus single-item read,
 * template, create, update and delete. It also declares reordering, bulk expiry handling by cutoff
 * date, policy lookups, and validation checks that run against policies and delegations.
 */
using System;
using System.Collections.Generic;
using Clerk.Poco;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Authentication;


namespace MelvoRa.Msx.Frontend.Webclient.ClerkModule {


public interface IClerkAbsenceService {

  SellenorList<Absence> GetAll(RequestAbsenceFilter filter);
  SellenorList<Absence> GetMineAsAbsentee(RequestAbsenceFilter filter);
  SellenorList<Absence> GetMineAsDeputy(RequestAbsenceFilter filter);
  SellenorList<Absence> GetVisibleNotMine(RequestAbsenceFilter filter);
  /// <summary>
  /// Lists the column names available for sorting the paged queries.
  /// </summary>
  IEnumerable<string> GetSortColumns();
  SellenorList<Absence> GetAllPaged(RequestAbsencePaged paging);
  SellenorList<Absence> GetMineAsAbsenteePaged(RequestAbsencePaged paging);
  SellenorList<Absence> GetMineAsDeputyPaged(RequestAbsencePaged paging);
  SellenorList<Absence> GetVisibleNotMinePaged(RequestAbsencePaged paging);
  Absence GetSingle(long id);
  Absence GetTemplate(string schemaname, string identifier = null);
  Absence CreateSingle(Absence abs);
  Absence CreateSinglePeriodic(Absence abs);//one time abs for periodic policies
  Absence UpdateSingle(long id, Absence abs);
  SellenorList<Absence4Order> ChangeOrder(List<Absence4Order> items);
  /// <summary>
  /// Both expiry methods take a DateTime cutoff and return a DeleteMultipleResult; one deactivates
  /// and the other deletes.
  /// </summary>
  DeleteMultipleResult DeactivateExpired(DateTime olderThanDateTime);
  DeleteMultipleResult DeleteExpired(DateTime olderThanDate);
  DeleteMultipleResult DeleteMulti(IEnumerable<long> ids);
  void DeleteSingle(long id);
  int CountAbsences();
  int CountAbsencesForOther(string identifier);
  SellenorList<PolicyAbsence> GetPersonalPolicy();
  SellenorList<PolicyAbsence> GetPolicyForOther(string identifier);
  System.Threading.Tasks.Task<SellenorList<ObjAccess.Poco.DirectoryItem>> GetAbsenteesForOneTime();
  System.Threading.Tasks.Task<SellenorList<ObjAccess.Poco.DirectoryItem>> GetAbsenteesForPeriodic();
  IEnumerable<Timezone> GetTimezones();
  /// <summary>
  /// Takes an explicit SellenorDBContext, so the copy is made within the caller's context.
  /// </summary>
  Clerk.PolicyAbsence CopyPolicy(SellenorDBContext ctx, Clerk.PolicyAbsence pol);
  void UpdatePolicyData(Clerk.PolicyAbsence src, Clerk.PolicyAbsence tgt);
  /// <summary>
  /// T must derive from Clerk.PolicyAbsence and have a parameterless constructor.
  /// </summary>
  T GetPolicyForUser<T>(User u, SellenorRFLSchema schema, SellenorDBContext ctx) where T: Clerk.PolicyAbsence, new();

  void CheckValues(Clerk.Absence abs, Clerk.PolicyAbsence pol);
  void CheckReferences(Clerk.Absence abs, string oldAbsenteeIdentifier = null);
  void CheckDelegationFromUser(User absentee, string action, SellenorDBContext ctx=null);

}

}
