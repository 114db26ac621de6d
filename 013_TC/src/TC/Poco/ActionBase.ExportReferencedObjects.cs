/*
 * Copies the references held by this ActionBase poco onto a TC.ActionBase entity in a
 * SellenorDBContext, after the base class has exported its own references. The entity's runtime
 * type picks which groups of members are handled: sequence, run-external-program, re-route,
 * notification, copy-to-mailbox and copy-to-location members each sit behind an `as` test, while
 * the Sequence member is handled for every entity. Each member is looked up by its MemberSchema
 * key in ExportReferenceHandling. A non-null ExportInfo sends the loaded object through the
 * Services object calls, a null value sends the matching _Ref through the reference calls, and a
 * missing key skips the member. Each exported member gets a change-log call before the call that
 * sets it on the entity.
 */
using System;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;

namespace TC.Poco
{
    public partial class ActionBase : TC.Poco.SellenorDBEntityTC
    {
        /// <summary>
        /// Reads this poco's properties and _Ref values and writes only to the entity argument,
        /// through Services or the RecipientList custom methods; nothing on this object is assigned
        /// here. So the poco has to be fully populated before this runs, because a member still
        /// null at call time is simply not exported.
        /// </summary>
        public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
        {
            // The cast throws InvalidCastException when entity is not a TC.ActionBase. A null
            // entity passes the cast, and then every `as` test below yields null, so the final
            // Sequence block is the only block in this method left to act on it.
            TC.ActionBase _entity = (TC.ActionBase)entity;
            // The base class exports its references first, so its writes to the entity always come
            // before any member handled in this method.
            base.ExportReferencedObjects(ctx, _entity);
            // For any entity that is not an ActionSequence, `as` yields null, so all 57 sequence
            // members below are skipped even when this poco has them set; the poco carries them
            // regardless of which action type it will be exported to.
            ActionSequence _ActionSequence = _entity as ActionSequence;
            // The member blocks in this branch do not depend on each other. Each one is
            // configured, logged and set on its own key, so one member missing from
            // ExportReferenceHandling does not change how any other member is handled.
            if (_ActionSequence != null)
            {
                // Presence of the key is the on/off switch, and its value selects the mode. With
                // Action → cfg and Action set, the object path runs. With Action → null and
                // Action_Ref set, the reference path runs even if Action is also loaded. With no
                // key, nothing happens. Action is the one sequence member sent through the Multi
                // calls rather than the Single ones, and it is typed ActionBase on both sides.
                if (ExportReferenceHandling.ContainsKey(TC.ActionSequence.MemberSchema.Action)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionSequence.MemberSchema.Action];
                    // cfg reaches Services only on this object path, both as the LogAsReference
                    // flag and as the last argument of the set call; the reference path below gets
                    // no ExportInfo at all.
                    if (cfg != null)
                    {
                        // A null Action is skipped silently even though the key was configured.
                        // The reference branch is not tried as a fallback, because it is the else
                        // of the cfg test, not of this null test.
                        if (Action != null)
                        {
                            // In every block of this method the change-log call precedes the set
                            // call. It receives the poco, the schema member and the value, with
                            // cfg.LogAsReference as its final argument.
                            Services.SetChangeLogObject<ActionBase, ActionBase>(this, TC.ActionSequence.MemberSchema.Action, this.Action, cfg.LogAsReference);
                            // Action goes to SetMultiObject with TC.ActionBase as the target type.
                            // IsCreating(_ActionSequence) is evaluated here, at the call, and
                            // passed alongside cfg.
                            Services.SetMultiObject<ActionBase, TC.ActionBase>(ctx, this.Action, _ActionSequence, TC.ActionSequence.MemberSchema.Action, this.IsCreating(_ActionSequence), cfg);
                        }
                    }
                    else
                    {
                        // Reached only when the key maps to null. A null Action_Ref means this
                        // method makes no call for the member, so whatever the entity already
                        // holds for Action is left as it is.
                        if (this.Action_Ref != null)
                        {
                            // The reference change-log call is typed on ActionBase.ReferenceObject
                            // rather than the full poco, and it takes no LogAsReference flag
                            // because there is no cfg on this path.
                            Services.SetChangeLogReference<ActionBase, ActionBase.ReferenceObject>(this, TC.ActionSequence.MemberSchema.Action, this.Action_Ref);
                            // SetMultiReference pairs with the SetMultiObject call above. Unlike
                            // the object path, it receives no IsCreating flag and no ExportInfo.
                            Services.SetMultiReference<ActionBase.ReferenceObject, TC.ActionBase>(ctx, Action_Ref, _ActionSequence, TC.ActionSequence.MemberSchema.Action);
                        }
                    }
                }
                // ArchiveJobSuccess opens the long run of job members. From here through
                // WDVirusCustom, each member is typed JobBase on the poco side and goes through
                // SetSingleObject or SetSingleReference; only the second type argument changes,
                // here JobArchive.
                if (ExportReferenceHandling.ContainsKey(TC.ActionSequence.MemberSchema.ArchiveJobSuccess)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionSequence.MemberSchema.ArchiveJobSuccess];
                    if (cfg != null)
                    {
                        if (this.ArchiveJobSuccess != null)
                        {
                            Services.SetChangeLogObject<ActionBase, JobBase>(this, TC.ActionSequence.MemberSchema.ArchiveJobSuccess, this.ArchiveJobSuccess, cfg.LogAsReference);
                            // IsCreating(_ActionSequence) is evaluated again in each block rather
                            // than once for the whole branch, so its result is not shared or
                            // cached between members.
                            Services.SetSingleObject<JobBase, JobArchive>(ctx, this.ArchiveJobSuccess, _ActionSequence, TC.ActionSequence.MemberSchema.ArchiveJobSuccess, this.IsCreating(_ActionSequence), cfg);
                        }
                    }
                    else
                    {
                        if (this.ArchiveJobSuccess_Ref != null)
                        {
                            Services.SetChangeLogReference<ActionBase, JobBase.ReferenceObject>(this, TC.ActionSequence.MemberSchema.ArchiveJobSuccess, this.ArchiveJobSuccess_Ref);
                            // In reference mode the entity is given ArchiveJobSuccess_Ref typed as
                            // JobBase.ReferenceObject, with JobArchive as the target type,
                            // mirroring the type pair used on the object path.
                            Services.SetSingleReference<JobBase.ReferenceObject, JobArchive>(ctx, ArchiveJobSuccess_Ref, _ActionSequence, TC.ActionSequence.MemberSchema.ArchiveJobSuccess);
                        }
                    }
                }
                // ArchiveJobError shares the JobArchive target with ArchiveJobSuccess, but it has
                // its own key, property and _Ref. In one call one of the two can be exported as an
                // object while the other goes by reference or is skipped.
                if (ExportReferenceHandling.ContainsKey(TC.ActionSequence.MemberSchema.ArchiveJobError)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionSequence.MemberSchema.ArchiveJobError];
                    if (cfg != null)
                    {
                        if (this.ArchiveJobError != null)
                        {
                            Services.SetChangeLogObject<ActionBase, JobBase>(this, TC.ActionSequence.MemberSchema.ArchiveJobError, this.ArchiveJobError, cfg.LogAsReference);
                            // As in every Single object call, the arguments are the context, the
                            // loaded job, the sequence entity, the schema member, the creation
                            // flag and the ExportInfo, in that order.
                            Services.SetSingleObject<JobBase, JobArchive>(ctx, this.ArchiveJobError, _ActionSequence, TC.ActionSequence.MemberSchema.ArchiveJobError, this.IsCreating(_ActionSequence), cfg);
                        }
                    }
                    else
                    {
                        if (this.ArchiveJobError_Ref != null)
                        {
                            Services.SetChangeLogReference<ActionBase, JobBase.ReferenceObject>(this, TC.ActionSequence.MemberSchema.ArchiveJobError, this.ArchiveJobError_Ref);
                            Services.SetSingleReference<JobBase.ReferenceObject, JobArchive>(ctx, ArchiveJobError_Ref, _ActionSequence, TC.ActionSequence.MemberSchema.ArchiveJobError);
                        }
                    }
                }
                // AVAPI is exported with JobAVAPI as the target type. If the key maps to null and
                // AVAPI_Ref is null, no Services call is made for this member.
                if (ExportReferenceHandling.ContainsKey(TC.ActionSequence.MemberSchema.AVAPI)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionSequence.MemberSchema.AVAPI];
                    if (cfg != null)
                    {
                        if (this.AVAPI != null)
                        {
                            Services.SetChangeLogObject<ActionBase, JobBase>(this, TC.ActionSequence.MemberSchema.AVAPI, this.AVAPI, cfg.LogAsReference);
                            // The object path passes the loaded AVAPI job itself; its _Ref
                            // counterpart is not consulted when cfg is non-null, even if it is
                            // set.
                            Services.SetSingleObject<JobBase, JobAVAPI>(ctx, this.AVAPI, _ActionSequence, TC.ActionSequence.MemberSchema.AVAPI, this.IsCreating(_ActionSequence), cfg);
                        }
                    }
                    else
                    {
                        if (this.AVAPI_Ref != null)
                        {
                            Services.SetChangeLogReference<ActionBase, JobBase.ReferenceObject>(this, TC.ActionSequence.MemberSchema.AVAPI, this.AVAPI_Ref);
                            Services.SetSingleReference<JobBase.ReferenceObject, JobAVAPI>(ctx, AVAPI_Ref, _ActionSequence, TC.ActionSequence.MemberSchema.AVAPI);
                        }
                    }
                }
                // BaseSuccess, BaseError and BaseRestricted use TC.JobBase as the target type, the
                // same type the poco side uses, so no narrower job type is named for these three.
                if (ExportReferenceHandling.ContainsKey(TC.ActionSequence.MemberSchema.BaseSuccess)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionSequence.MemberSchema.BaseSuccess];
                    if (cfg != null)
                    {
                        if (this.BaseSuccess != null)
                        {
                            Services.SetChangeLogObject<ActionBase, JobBase>(this, TC.ActionSequence.MemberSchema.BaseSuccess, this.BaseSuccess, cfg.LogAsReference);
                            // With TC.JobBase as the second type argument, the set call names no
                            // narrower target job type for BaseSuccess.
                            Services.SetSingleObject<JobBase, TC.JobBase>(ctx, this.BaseSuccess, _ActionSequence, TC.ActionSequence.MemberSchema.BaseSuccess, this.IsCreating(_ActionSequence), cfg);
                        }
                    }
                    else
                    {
                        if (this.BaseSuccess_Ref != null)
                        {
                            Services.SetChangeLogReference<ActionBase, JobBase.ReferenceObject>(this, TC.ActionSequence.MemberSchema.BaseSuccess, this.BaseSuccess_Ref);
                            Services.SetSingleReference<JobBase.ReferenceObject, TC.JobBase>(ctx, BaseSuccess_Ref, _ActionSequence, TC.ActionSequence.MemberSchema.BaseSuccess);
                        }
                    }
                }
                // Worked case for BaseError: with BaseError → null, BaseError loaded and
                // BaseError_Ref null, nothing is exported. The loaded object is never looked at on
                // the reference path.
                if (ExportReferenceHandling.ContainsKey(TC.ActionSequence.MemberSchema.BaseError)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionSequence.MemberSchema.BaseError];
                    if (cfg != null)
                    {
                        if (this.BaseError != null)
                        {
                            Services.SetChangeLogObject<ActionBase, JobBase>(this, TC.ActionSequence.MemberSchema.BaseError, this.BaseError, cfg.LogAsReference);
                            // BaseError is exported with TC.JobBase, like BaseSuccess above, and
                            // cfg is passed through unchanged.
                            Services.SetSingleObject<JobBase, TC.JobBase>(ctx, this.BaseError, _ActionSequence, TC.ActionSequence.MemberSchema.BaseError, this.IsCreating(_ActionSequence), cfg);
                        }
                    }
                    else
                    {
                        if (this.BaseError_Ref != null)
                        {
                            Services.SetChangeLogReference<ActionBase, JobBase.ReferenceObject>(this, TC.ActionSequence.MemberSchema.BaseError, this.BaseError_Ref);
                            Services.SetSingleReference<JobBase.ReferenceObject, TC.JobBase>(ctx, BaseError_Ref, _ActionSequence, TC.ActionSequence.MemberSchema.BaseError);
                        }
                    }
                }
                // BaseRestricted is the last of the three TC.JobBase members. Its key is tested
                // separately, so it can be configured independently of BaseSuccess and BaseError.
                if (ExportReferenceHandling.ContainsKey(TC.ActionSequence.MemberSchema.BaseRestricted)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionSequence.MemberSchema.BaseRestricted];
                    if (cfg != null)
                    {
                        if (this.BaseRestricted != null)
                        {
                            Services.SetChangeLogObject<ActionBase, JobBase>(this, TC.ActionSequence.MemberSchema.BaseRestricted, this.BaseRestricted, cfg.LogAsReference);
                            // The same creation flag and cfg pattern as the other base members;
                            // only the schema member and the property change.
                            Services.SetSingleObject<JobBase, TC.JobBase>(ctx, this.BaseRestricted, _ActionSequence, TC.ActionSequence.MemberSchema.BaseRestricted, this.IsCreating(_ActionSequence), cfg);
                        }
                    }
                    else
                    {
                        if (this.BaseRestricted_Ref != null)
                        {
                            Services.SetChangeLogReference<ActionBase, JobBase.ReferenceObject>(this, TC.ActionSequence.MemberSchema.BaseRestricted, this.BaseRestricted_Ref);
                            Services.SetSingleReference<JobBase.ReferenceObject, TC.JobBase>(ctx, BaseRestricted_Ref, _ActionSequence, TC.ActionSequence.MemberSchema.BaseRestricted);
                        }
                    }
                }
                // JobBridgeSuccess and the next member, BridgeGenericEP, both export with
                // JobBridgeGenericEP as the target type, each under its own schema key.
                if (ExportReferenceHandling.ContainsKey(TC.ActionSequence.MemberSchema.JobBridgeSuccess)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionSequence.MemberSchema.JobBridgeSuccess];
                    if (cfg != null)
                    {
                        if (this.JobBridgeSuccess != null)
                        {
                            Services.SetChangeLogObject<ActionBase, JobBase>(this, TC.ActionSequence.MemberSchema.JobBridgeSuccess, this.JobBridgeSuccess, cfg.LogAsReference);
                            // Here the member name and the target type differ in prefix
                            // (JobBridgeSuccess against JobBridgeGenericEP); the second type
                            // argument is what names the target type.
                            Services.SetSingleObject<JobBase, JobBridgeGenericEP>(ctx, this.JobBridgeSuccess, _ActionSequence, TC.ActionSequence.MemberSchema.JobBridgeSuccess, this.IsCreating(_ActionSequence), cfg);
                        }
                    }
                    else
                    {
                        if (this.JobBridgeSuccess_Ref != null)
                        {
                            Services.SetChangeLogReference<ActionBase, JobBase.ReferenceObject>(this, TC.ActionSequence.MemberSchema.JobBridgeSuccess, this.JobBridgeSuccess_Ref);
                            Services.SetSingleReference<JobBase.ReferenceObject, JobBridgeGenericEP>(ctx, JobBridgeSuccess_Ref, _ActionSequence, TC.ActionSequence.MemberSchema.JobBridgeSuccess);
                        }
                    }
                }
                // BridgeGenericEP uses the same target type as JobBridgeSuccess. A null
                // BridgeGenericEP_Ref on the reference path means no call, just as for every other
                // member.
                if (ExportReferenceHandling.ContainsKey(TC.ActionSequence.MemberSchema.BridgeGenericEP)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionSequence.MemberSchema.BridgeGenericEP];
                    if (cfg != null)
                    {
                        if (this.BridgeGenericEP != null)
                        {
                            Services.SetChangeLogObject<ActionBase, JobBase>(this, TC.ActionSequence.MemberSchema.BridgeGenericEP, this.BridgeGenericEP, cfg.LogAsReference);
                            // Exported with JobBridgeGenericEP as the target type and given the
                            // sequence entity, not the poco, as its target.
                            Services.SetSingleObject<JobBase, JobBridgeGenericEP>(ctx, this.BridgeGenericEP, _ActionSequence, TC.ActionSequence.MemberSchema.BridgeGenericEP, this.IsCreating(_ActionSequence), cfg);
                        }
                    }
                    else
                    {
                        if (this.BridgeGenericEP_Ref != null)
                        {
                            Services.SetChangeLogReference<ActionBase, JobBase.ReferenceObject>(this, TC.ActionSequence.MemberSchema.BridgeGenericEP, this.BridgeGenericEP_Ref);
                            Services.SetSingleReference<JobBase.ReferenceObject, JobBridgeGenericEP>(ctx, BridgeGenericEP_Ref, _ActionSequence, TC.ActionSequence.MemberSchema.BridgeGenericEP);
                        }
                    }
                }
                // JobConnectionsSuccess and JobConnectionsFailure both export with JobConnections
                // as the target type. Each has its own key, so one may be exported by object and
                // the other by reference.
                if (ExportReferenceHandling.ContainsKey(TC.ActionSequence.MemberSchema.JobConnectionsSuccess)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionSequence.MemberSchema.JobConnectionsSuccess];
                    if (cfg != null)
                    {
                        if (this.JobConnectionsSuccess != null)
                        {
                            Services.SetChangeLogObject<ActionBase, JobBase>(this, TC.ActionSequence.MemberSchema.JobConnectionsSuccess, this.JobConnectionsSuccess, cfg.LogAsReference);
                            // The set call receives the loaded JobConnectionsSuccess job with
                            // JobConnections as the target type, and cfg.
                            Services.SetSingleObject<JobBase, JobConnections>(ctx, this.JobConnectionsSuccess, _ActionSequence, TC.ActionSequence.MemberSchema.JobConnectionsSuccess, this.IsCreating(_ActionSequence), cfg);
                        }
                    }
                    else
                    {
                        if (this.JobConnectionsSuccess_Ref != null)
                        {
                            Services.SetChangeLogReference<ActionBase, JobBase.ReferenceObject>(this, TC.ActionSequence.MemberSchema.JobConnectionsSuccess, this.JobConnectionsSuccess_Ref);
                            Services.SetSingleReference<JobBase.ReferenceObject, JobConnections>(ctx, JobConnectionsSuccess_Ref, _ActionSequence, TC.ActionSequence.MemberSchema.JobConnectionsSuccess);
                        }
                    }
                }
                // JobConnectionsFailure mirrors the success member above; only the schema member,
                // the property and the _Ref differ.
                if (ExportReferenceHandling.ContainsKey(TC.ActionSequence.MemberSchema.JobConnectionsFailure)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionSequence.MemberSchema.JobConnectionsFailure];
                    if (cfg != null)
                    {
                        if (this.JobConnectionsFailure != null)
                        {
                            Services.SetChangeLogObject<ActionBase, JobBase>(this, TC.ActionSequence.MemberSchema.JobConnectionsFailure, this.JobConnectionsFailure, cfg.LogAsReference);
                            // Same target type as the success counterpart; IsCreating is evaluated
                            // afresh for this call.
                            Services.SetSingleObject<JobBase, JobConnections>(ctx, this.JobConnectionsFailure, _ActionSequence, TC.ActionSequence.MemberSchema.JobConnectionsFailure, this.IsCreating(_ActionSequence), cfg);
                        }
                    }
                    else
                    {
                        if (this.JobConnectionsFailure_Ref != null)
                        {
                            Services.SetChangeLogReference<ActionBase, JobBase.ReferenceObject>(this, TC.ActionSequence.MemberSchema.JobConnectionsFailure, this.JobConnectionsFailure_Ref);
                            Services.SetSingleReference<JobBase.ReferenceObject, JobConnections>(ctx, JobConnectionsFailure_Ref, _ActionSequence, TC.ActionSequence.MemberSchema.JobConnectionsFailure);
                        }
                    }
                }
                // JobConWFSuccess and JobConWFFailure both export with JobConnectWorkflow as the
                // target type; as with every member, the key decides whether the block runs at
                // all.
                if (ExportReferenceHandling.ContainsKey(TC.ActionSequence.MemberSchema.JobConWFSuccess)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionSequence.MemberSchema.JobConWFSuccess];
                    if (cfg != null)
                    {
                        if (this.JobConWFSuccess != null)
                        {
                            Services.SetChangeLogObject<ActionBase, JobBase>(this, TC.ActionSequence.MemberSchema.JobConWFSuccess, this.JobConWFSuccess, cfg.LogAsReference);
                            // JobConnectWorkflow is the second type argument, so the target type
                            // is named here rather than by the member's shorter name.
                            Services.SetSingleObject<JobBase, JobConnectWorkflow>(ctx, this.JobConWFSuccess, _ActionSequence, TC.ActionSequence.MemberSchema.JobConWFSuccess, this.IsCreating(_ActionSequence), cfg);
                        }
                    }
                    else
                    {
                        if (this.JobConWFSuccess_Ref != null)
                        {
                            Services.SetChangeLogReference<ActionBase, JobBase.ReferenceObject>(this, TC.ActionSequence.MemberSchema.JobConWFSuccess, this.JobConWFSuccess_Ref);
                            Services.SetSingleReference<JobBase.ReferenceObject, JobConnectWorkflow>(ctx, JobConWFSuccess_Ref, _ActionSequence, TC.ActionSequence.MemberSchema.JobConWFSuccess);
                        }
                    }
                }
                // JobConWFFailure follows the same rules as JobConWFSuccess. Configuring only one
                // of the two keys exports only that member.
                if (ExportReferenceHandling.ContainsKey(TC.ActionSequence.MemberSchema.JobConWFFailure)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionSequence.MemberSchema.JobConWFFailure];
                    if (cfg != null)
                    {
                        if (this.JobConWFFailure != null)
                        {
                            Services.SetChangeLogObject<ActionBase, JobBase>(this, TC.ActionSequence.MemberSchema.JobConWFFailure, this.JobConWFFailure, cfg.LogAsReference);
                            // The loaded JobConWFFailure job is set with JobConnectWorkflow as the
                            // target type, after its change-log call.
                            Services.SetSingleObject<JobBase, JobConnectWorkflow>(ctx, this.JobConWFFailure, _ActionSequence, TC.ActionSequence.MemberSchema.JobConWFFailure, this.IsCreating(_ActionSequence), cfg);
                        }
                    }
                    else
                    {
                        if (this.JobConWFFailure_Ref != null)
                        {
                            Services.SetChangeLogReference<ActionBase, JobBase.ReferenceObject>(this, TC.ActionSequence.MemberSchema.JobConWFFailure, this.JobConWFFailure_Ref);
                            Services.SetSingleReference<JobBase.ReferenceObject, JobConnectWorkflow>(ctx, JobConWFFailure_Ref, _ActionSequence, TC.ActionSequence.MemberSchema.JobConWFFailure);
                        }
                    }
                }
                // JobConvertSuccess and JobConvertError export with JobConvertBase as the target
                // type.
                if (ExportReferenceHandling.ContainsKey(TC.ActionSequence.MemberSchema.JobConvertSuccess)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionSequence.MemberSchema.JobConvertSuccess];
                    if (cfg != null)
                    {
                        if (this.JobConvertSuccess != null)
                        {
                            Services.SetChangeLogObject<ActionBase, JobBase>(this, TC.ActionSequence.MemberSchema.JobConvertSuccess, this.JobConvertSuccess, cfg.LogAsReference);
                            // The target type here is JobConvertBase, as named in the second type
                            // argument.
                            Services.SetSingleObject<JobBase, JobConvertBase>(ctx, this.JobConvertSuccess, _ActionSequence, TC.ActionSequence.MemberSchema.JobConvertSuccess, this.IsCreating(_ActionSequence), cfg);
                        }
                    }
                    else
                    {
                        if (this.JobConvertSuccess_Ref != null)
                        {
                            Services.SetChangeLogReference<ActionBase, JobBase.ReferenceObject>(this, TC.ActionSequence.MemberSchema.JobConvertSuccess, this.JobConvertSuccess_Ref);
                            Services.SetSingleReference<JobBase.ReferenceObject, JobConvertBase>(ctx, JobConvertSuccess_Ref, _ActionSequence, TC.ActionSequence.MemberSchema.JobConvertSuccess);
                        }
                    }
                }
                // JobConvertError is the partner of JobConvertSuccess, with the same target type
                // and the same object-or-reference choice.
                if (ExportReferenceHandling.ContainsKey(TC.ActionSequence.MemberSchema.JobConvertError)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionSequence.MemberSchema.JobConvertError];
                    if (cfg != null)
                    {
                        if (this.JobConvertError != null)
                        {
                            Services.SetChangeLogObject<ActionBase, JobBase>(this, TC.ActionSequence.MemberSchema.JobConvertError, this.JobConvertError, cfg.LogAsReference);
                            // Passes the loaded JobConvertError with JobConvertBase as the target
                            // type and forwards cfg as given.
                            Services.SetSingleObject<JobBase, JobConvertBase>(ctx, this.JobConvertError, _ActionSequence, TC.ActionSequence.MemberSchema.JobConvertError, this.IsCreating(_ActionSequence), cfg);
                        }
                    }
                    else
                    {
                        if (this.JobConvertError_Ref != null)
                        {
                            Services.SetChangeLogReference<ActionBase, JobBase.ReferenceObject>(this, TC.ActionSequence.MemberSchema.JobConvertError, this.JobConvertError_Ref);
                            Services.SetSingleReference<JobBase.ReferenceObject, JobConvertBase>(ctx, JobConvertError_Ref, _ActionSequence, TC.ActionSequence.MemberSchema.JobConvertError);
                        }
                    }
                }
                // CoRE is exported with JobCoRE as the target type; the name is used as it stands
                // in the schema.
                if (ExportReferenceHandling.ContainsKey(TC.ActionSequence.MemberSchema.CoRE)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionSequence.MemberSchema.CoRE];
                    if (cfg != null)
                    {
                        if (this.CoRE != null)
                        {
                            Services.SetChangeLogObject<ActionBase, JobBase>(this, TC.ActionSequence.MemberSchema.CoRE, this.CoRE, cfg.LogAsReference);
                            // CoRE goes to SetSingleObject with JobCoRE as the second type
                            // argument, like the other single-job members.
                            Services.SetSingleObject<JobBase, JobCoRE>(ctx, this.CoRE, _ActionSequence, TC.ActionSequence.MemberSchema.CoRE, this.IsCreating(_ActionSequence), cfg);
                        }
                    }
                    else
                    {
                        if (this.CoRE_Ref != null)
                        {
                            Services.SetChangeLogReference<ActionBase, JobBase.ReferenceObject>(this, TC.ActionSequence.MemberSchema.CoRE, this.CoRE_Ref);
                            // In reference mode CoRE_Ref is set with JobCoRE as the target type
                            // and with no creation flag.
                            Services.SetSingleReference<JobBase.ReferenceObject, JobCoRE>(ctx, CoRE_Ref, _ActionSequence, TC.ActionSequence.MemberSchema.CoRE);
                        }
                    }
                }
                // JobCryptSuccess and the next member, Crypt, both export with JobCrypt as the
                // target type, each under its own schema key.
                if (ExportReferenceHandling.ContainsKey(TC.ActionSequence.MemberSchema.JobCryptSuccess)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionSequence.MemberSchema.JobCryptSuccess];
                    if (cfg != null)
                    {
                        if (this.JobCryptSuccess != null)
                        {
                            Services.SetChangeLogObject<ActionBase, JobBase>(this, TC.ActionSequence.MemberSchema.JobCryptSuccess, this.JobCryptSuccess, cfg.LogAsReference);
                            // Exported with JobCrypt as the target type, with IsCreating evaluated
                            // on the sequence entity.
                            Services.SetSingleObject<JobBase, JobCrypt>(ctx, this.JobCryptSuccess, _ActionSequence, TC.ActionSequence.MemberSchema.JobCryptSuccess, this.IsCreating(_ActionSequence), cfg);
                        }
                    }
                    else
                    {
                        if (this.JobCryptSuccess_Ref != null)
                        {
                            Services.SetChangeLogReference<ActionBase, JobBase.ReferenceObject>(this, TC.ActionSequence.MemberSchema.JobCryptSuccess, this.JobCryptSuccess_Ref);
                            Services.SetSingleReference<JobBase.ReferenceObject, JobCrypt>(ctx, JobCryptSuccess_Ref, _ActionSequence, TC.ActionSequence.MemberSchema.JobCryptSuccess);
                        }
                    }
                }
                // Crypt shares JobCrypt with JobCryptSuccess. Setting one key does not export the
                // other member.
                if (ExportReferenceHandling.ContainsKey(TC.ActionSequence.MemberSchema.Crypt)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionSequence.MemberSchema.Crypt];
                    if (cfg != null)
                    {
                        if (this.Crypt != null)
                        {
                            Services.SetChangeLogObject<ActionBase, JobBase>(this, TC.ActionSequence.MemberSchema.Crypt, this.Crypt, cfg.LogAsReference);
                            // Same target type as JobCryptSuccess; the loaded Crypt job and cfg
                            // are passed in the standard order.
                            Services.SetSingleObject<JobBase, JobCrypt>(ctx, this.Crypt, _ActionSequence, TC.ActionSequence.MemberSchema.Crypt, this.IsCreating(_ActionSequence), cfg);
                        }
                    }
                    else
                    {
                        if (this.Crypt_Ref != null)
                        {
                            Services.SetChangeLogReference<ActionBase, JobBase.ReferenceObject>(this, TC.ActionSequence.MemberSchema.Crypt, this.Crypt_Ref);
                            Services.SetSingleReference<JobBase.ReferenceObject, JobCrypt>(ctx, Crypt_Ref, _ActionSequence, TC.ActionSequence.MemberSchema.Crypt);
                        }
                    }
                }
                // CryptImport has its own target type, JobCryptImport, distinct from the JobCrypt
                // members before it.
                if (ExportReferenceHandling.ContainsKey(TC.ActionSequence.MemberSchema.CryptImport)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionSequence.MemberSchema.CryptImport];
                    if (cfg != null)
                    {
                        if (this.CryptImport != null)
                        {
                            Services.SetChangeLogObject<ActionBase, JobBase>(this, TC.ActionSequence.MemberSchema.CryptImport, this.CryptImport, cfg.LogAsReference);
                            // The loaded CryptImport job is exported with JobCryptImport as the
                            // target type.
                            Services.SetSingleObject<JobBase, JobCryptImport>(ctx, this.CryptImport, _ActionSequence, TC.ActionSequence.MemberSchema.CryptImport, this.IsCreating(_ActionSequence), cfg);
                        }
                    }
                    else
                    {
                        if (this.CryptImport_Ref != null)
                        {
                            Services.SetChangeLogReference<ActionBase, JobBase.ReferenceObject>(this, TC.ActionSequence.MemberSchema.CryptImport, this.CryptImport_Ref);
                            Services.SetSingleReference<JobBase.ReferenceObject, JobCryptImport>(ctx, CryptImport_Ref, _ActionSequence, TC.ActionSequence.MemberSchema.CryptImport);
                        }
                    }
                }
                // CryptProImportFailed exports with JobCryptProImport as the target type; like
                // every job member, it is logged typed as JobBase.
                if (ExportReferenceHandling.ContainsKey(TC.ActionSequence.MemberSchema.CryptProImportFailed)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionSequence.MemberSchema.CryptProImportFailed];
                    if (cfg != null)
                    {
                        if (this.CryptProImportFailed != null)
                        {
                            Services.SetChangeLogObject<ActionBase, JobBase>(this, TC.ActionSequence.MemberSchema.CryptProImportFailed, this.CryptProImportFailed, cfg.LogAsReference);
                            // SetSingleObject is given JobCryptProImport as the second type
                            // argument here.
                            Services.SetSingleObject<JobBase, JobCryptProImport>(ctx, this.CryptProImportFailed, _ActionSequence, TC.ActionSequence.MemberSchema.CryptProImportFailed, this.IsCreating(_ActionSequence), cfg);
                        }
                    }
                    else
                    {
                        if (this.CryptProImportFailed_Ref != null)
                        {
                            Services.SetChangeLogReference<ActionBase, JobBase.ReferenceObject>(this, TC.ActionSequence.MemberSchema.CryptProImportFailed, this.CryptProImportFailed_Ref);
                            Services.SetSingleReference<JobBase.ReferenceObject, JobCryptProImport>(ctx, CryptProImportFailed_Ref, _ActionSequence, TC.ActionSequence.MemberSchema.CryptProImportFailed);
                        }
                    }
                }
                // CWAddress begins the group of CW members, each with its own target type:
                // JobCWAddress, JobCWContent, JobCWCreditCard, JobCWRecipientCount and
                // JobCWXBlock.
                if (ExportReferenceHandling.ContainsKey(TC.ActionSequence.MemberSchema.CWAddress)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionSequence.MemberSchema.CWAddress];
                    if (cfg != null)
                    {
                        if (this.CWAddress != null)
                        {
                            Services.SetChangeLogObject<ActionBase, JobBase>(this, TC.ActionSequence.MemberSchema.CWAddress, this.CWAddress, cfg.LogAsReference);
                            // CWAddress is exported with JobCWAddress as the target type.
                            Services.SetSingleObject<JobBase, JobCWAddress>(ctx, this.CWAddress, _ActionSequence, TC.ActionSequence.MemberSchema.CWAddress, this.IsCreating(_ActionSequence), cfg);
                        }
                    }
                    else
                    {
                        if (this.CWAddress_Ref != null)
                        {
                            Services.SetChangeLogReference<ActionBase, JobBase.ReferenceObject>(this, TC.ActionSequence.MemberSchema.CWAddress, this.CWAddress_Ref);
                            Services.SetSingleReference<JobBase.ReferenceObject, JobCWAddress>(ctx, CWAddress_Ref, _ActionSequence, TC.ActionSequence.MemberSchema.CWAddress);
                        }
                    }
                }
                // CWContent has JobCWContent as its target type and is handled independently of
                // the other CW members.
                if (ExportReferenceHandling.ContainsKey(TC.ActionSequence.MemberSchema.CWContent)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionSequence.MemberSchema.CWContent];
                    if (cfg != null)
                    {
                        if (this.CWContent != null)
                        {
                            Services.SetChangeLogObject<ActionBase, JobBase>(this, TC.ActionSequence.MemberSchema.CWContent, this.CWContent, cfg.LogAsReference);
                            // Passes the loaded CWContent job and cfg with JobCWContent as the
                            // second type argument.
                            Services.SetSingleObject<JobBase, JobCWContent>(ctx, this.CWContent, _ActionSequence, TC.ActionSequence.MemberSchema.CWContent, this.IsCreating(_ActionSequence), cfg);
                        }
                    }
                    else
                    {
                        if (this.CWContent_Ref != null)
                        {
                            Services.SetChangeLogReference<ActionBase, JobBase.ReferenceObject>(this, TC.ActionSequence.MemberSchema.CWContent, this.CWContent_Ref);
                            Services.SetSingleReference<JobBase.ReferenceObject, JobCWContent>(ctx, CWContent_Ref, _ActionSequence, TC.ActionSequence.MemberSchema.CWContent);
                        }
                    }
                }
                // CWCreditCard exports with JobCWCreditCard as the target type under the same
                // two-mode rule.
                if (ExportReferenceHandling.ContainsKey(TC.ActionSequence.MemberSchema.CWCreditCard)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionSequence.MemberSchema.CWCreditCard];
                    if (cfg != null)
                    {
                        if (this.CWCreditCard != null)
                        {
                            Services.SetChangeLogObject<ActionBase, JobBase>(this, TC.ActionSequence.MemberSchema.CWCreditCard, this.CWCreditCard, cfg.LogAsReference);
                            // The set call names JobCWCreditCard as the target type for
                            // CWCreditCard.
                            Services.SetSingleObject<JobBase, JobCWCreditCard>(ctx, this.CWCreditCard, _ActionSequence, TC.ActionSequence.MemberSchema.CWCreditCard, this.IsCreating(_ActionSequence), cfg);
                        }
                    }
                    else
                    {
                        if (this.CWCreditCard_Ref != null)
                        {
                            Services.SetChangeLogReference<ActionBase, JobBase.ReferenceObject>(this, TC.ActionSequence.MemberSchema.CWCreditCard, this.CWCreditCard_Ref);
                            Services.SetSingleReference<JobBase.ReferenceObject, JobCWCreditCard>(ctx, CWCreditCard_Ref, _ActionSequence, TC.ActionSequence.MemberSchema.CWCreditCard);
                        }
                    }
                }
                // CWRecipientCount is a job reference like the others, not a number; it is
                // exported with JobCWRecipientCount as the target type.
                if (ExportReferenceHandling.ContainsKey(TC.ActionSequence.MemberSchema.CWRecipientCount)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionSequence.MemberSchema.CWRecipientCount];
                    if (cfg != null)
                    {
                        if (this.CWRecipientCount != null)
                        {
                            Services.SetChangeLogObject<ActionBase, JobBase>(this, TC.ActionSequence.MemberSchema.CWRecipientCount, this.CWRecipientCount, cfg.LogAsReference);
                            // SetSingleObject is given JobCWRecipientCount as the second type
                            // argument for this member.
                            Services.SetSingleObject<JobBase, JobCWRecipientCount>(ctx, this.CWRecipientCount, _ActionSequence, TC.ActionSequence.MemberSchema.CWRecipientCount, this.IsCreating(_ActionSequence), cfg);
                        }
                    }
                    else
                    {
                        if (this.CWRecipientCount_Ref != null)
                        {
                            Services.SetChangeLogReference<ActionBase, JobBase.ReferenceObject>(this, TC.ActionSequence.MemberSchema.CWRecipientCount, this.CWRecipientCount_Ref);
                            Services.SetSingleReference<JobBase.ReferenceObject, JobCWRecipientCount>(ctx, CWRecipientCount_Ref, _ActionSequence, TC.ActionSequence.MemberSchema.CWRecipientCount);
                        }
                    }
                }
                // CWXBlock closes the CW group, with JobCWXBlock as its target type.
                if (ExportReferenceHandling.ContainsKey(TC.ActionSequence.MemberSchema.CWXBlock)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionSequence.MemberSchema.CWXBlock];
                    if (cfg != null)
                    {
                        if (this.CWXBlock != null)
                        {
                            Services.SetChangeLogObject<ActionBase, JobBase>(this, TC.ActionSequence.MemberSchema.CWXBlock, this.CWXBlock, cfg.LogAsReference);
                            // Exported with JobCWXBlock as the second type argument.
                            Services.SetSingleObject<JobBase, JobCWXBlock>(ctx, this.CWXBlock, _ActionSequence, TC.ActionSequence.MemberSchema.CWXBlock, this.IsCreating(_ActionSequence), cfg);
                        }
                    }
                    else
                    {
                        if (this.CWXBlock_Ref != null)
                        {
                            Services.SetChangeLogReference<ActionBase, JobBase.ReferenceObject>(this, TC.ActionSequence.MemberSchema.CWXBlock, this.CWXBlock_Ref);
                            Services.SetSingleReference<JobBase.ReferenceObject, JobCWXBlock>(ctx, CWXBlock_Ref, _ActionSequence, TC.ActionSequence.MemberSchema.CWXBlock);
                        }
                    }
                }
                // DCC is exported with JobDCC as the target type; the name is used as the schema
                // spells it.
                if (ExportReferenceHandling.ContainsKey(TC.ActionSequence.MemberSchema.DCC)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionSequence.MemberSchema.DCC];
                    if (cfg != null)
                    {
                        if (this.DCC != null)
                        {
                            Services.SetChangeLogObject<ActionBase, JobBase>(this, TC.ActionSequence.MemberSchema.DCC, this.DCC, cfg.LogAsReference);
                            // The loaded DCC job, the sequence entity and cfg go to
                            // SetSingleObject with JobDCC as the target type.
                            Services.SetSingleObject<JobBase, JobDCC>(ctx, this.DCC, _ActionSequence, TC.ActionSequence.MemberSchema.DCC, this.IsCreating(_ActionSequence), cfg);
                        }
                    }
                    else
                    {
                        if (this.DCC_Ref != null)
                        {
                            Services.SetChangeLogReference<ActionBase, JobBase.ReferenceObject>(this, TC.ActionSequence.MemberSchema.DCC, this.DCC_Ref);
                            Services.SetSingleReference<JobBase.ReferenceObject, JobDCC>(ctx, DCC_Ref, _ActionSequence, TC.ActionSequence.MemberSchema.DCC);
                        }
                    }
                }
                // JobDLPAnalyseUnrestricted and JobDLPAnalyseWarning both export with
                // JobDLPAnalyse as the target type, under separate keys.
                if (ExportReferenceHandling.ContainsKey(TC.ActionSequence.MemberSchema.JobDLPAnalyseUnrestricted)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionSequence.MemberSchema.JobDLPAnalyseUnrestricted];
                    if (cfg != null)
                    {
                        if (this.JobDLPAnalyseUnrestricted != null)
                        {
                            Services.SetChangeLogObject<ActionBase, JobBase>(this, TC.ActionSequence.MemberSchema.JobDLPAnalyseUnrestricted, this.JobDLPAnalyseUnrestricted, cfg.LogAsReference);
                            // The target type is JobDLPAnalyse, shared with the warning member
                            // that follows.
                            Services.SetSingleObject<JobBase, JobDLPAnalyse>(ctx, this.JobDLPAnalyseUnrestricted, _ActionSequence, TC.ActionSequence.MemberSchema.JobDLPAnalyseUnrestricted, this.IsCreating(_ActionSequence), cfg);
                        }
                    }
                    else
                    {
                        if (this.JobDLPAnalyseUnrestricted_Ref != null)
                        {
                            Services.SetChangeLogReference<ActionBase, JobBase.ReferenceObject>(this, TC.ActionSequence.MemberSchema.JobDLPAnalyseUnrestricted, this.JobDLPAnalyseUnrestricted_Ref);
                            Services.SetSingleReference<JobBase.ReferenceObject, JobDLPAnalyse>(ctx, JobDLPAnalyseUnrestricted_Ref, _ActionSequence, TC.ActionSequence.MemberSchema.JobDLPAnalyseUnrestricted);
                        }
                    }
                }
                // JobDLPAnalyseWarning mirrors the unrestricted member, so the same
                // object-or-reference choice applies on its own key.
                if (ExportReferenceHandling.ContainsKey(TC.ActionSequence.MemberSchema.JobDLPAnalyseWarning)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionSequence.MemberSchema.JobDLPAnalyseWarning];
                    if (cfg != null)
                    {
                        if (this.JobDLPAnalyseWarning != null)
                        {
                            Services.SetChangeLogObject<ActionBase, JobBase>(this, TC.ActionSequence.MemberSchema.JobDLPAnalyseWarning, this.JobDLPAnalyseWarning, cfg.LogAsReference);
                            // Same JobDLPAnalyse target type; the creation flag is evaluated again
                            // for this member.
                            Services.SetSingleObject<JobBase, JobDLPAnalyse>(ctx, this.JobDLPAnalyseWarning, _ActionSequence, TC.ActionSequence.MemberSchema.JobDLPAnalyseWarning, this.IsCreating(_ActionSequence), cfg);
                        }
                    }
                    else
                    {
                        if (this.JobDLPAnalyseWarning_Ref != null)
                        {
                            Services.SetChangeLogReference<ActionBase, JobBase.ReferenceObject>(this, TC.ActionSequence.MemberSchema.JobDLPAnalyseWarning, this.JobDLPAnalyseWarning_Ref);
                            Services.SetSingleReference<JobBase.ReferenceObject, JobDLPAnalyse>(ctx, JobDLPAnalyseWarning_Ref, _ActionSequence, TC.ActionSequence.MemberSchema.JobDLPAnalyseWarning);
                        }
                    }
                }
                // JobIDGardSuccess and JobIDGardFailure export with JobIDGard as the target type.
                if (ExportReferenceHandling.ContainsKey(TC.ActionSequence.MemberSchema.JobIDGardSuccess)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionSequence.MemberSchema.JobIDGardSuccess];
                    if (cfg != null)
                    {
                        if (this.JobIDGardSuccess != null)
                        {
                            Services.SetChangeLogObject<ActionBase, JobBase>(this, TC.ActionSequence.MemberSchema.JobIDGardSuccess, this.JobIDGardSuccess, cfg.LogAsReference);
                            // The loaded JobIDGardSuccess job is set with JobIDGard as the second
                            // type argument.
                            Services.SetSingleObject<JobBase, JobIDGard>(ctx, this.JobIDGardSuccess, _ActionSequence, TC.ActionSequence.MemberSchema.JobIDGardSuccess, this.IsCreating(_ActionSequence), cfg);
                        }
                    }
                    else
                    {
                        if (this.JobIDGardSuccess_Ref != null)
                        {
                            Services.SetChangeLogReference<ActionBase, JobBase.ReferenceObject>(this, TC.ActionSequence.MemberSchema.JobIDGardSuccess, this.JobIDGardSuccess_Ref);
                            Services.SetSingleReference<JobBase.ReferenceObject, JobIDGard>(ctx, JobIDGardSuccess_Ref, _ActionSequence, TC.ActionSequence.MemberSchema.JobIDGardSuccess);
                        }
                    }
                }
                // JobIDGardFailure has the same target type as JobIDGardSuccess, with its own key
                // and _Ref.
                if (ExportReferenceHandling.ContainsKey(TC.ActionSequence.MemberSchema.JobIDGardFailure)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionSequence.MemberSchema.JobIDGardFailure];
                    if (cfg != null)
                    {
                        if (this.JobIDGardFailure != null)
                        {
                            Services.SetChangeLogObject<ActionBase, JobBase>(this, TC.ActionSequence.MemberSchema.JobIDGardFailure, this.JobIDGardFailure, cfg.LogAsReference);
                            // Passes JobIDGardFailure with JobIDGard as the target type, after its
                            // change-log entry.
                            Services.SetSingleObject<JobBase, JobIDGard>(ctx, this.JobIDGardFailure, _ActionSequence, TC.ActionSequence.MemberSchema.JobIDGardFailure, this.IsCreating(_ActionSequence), cfg);
                        }
                    }
                    else
                    {
                        if (this.JobIDGardFailure_Ref != null)
                        {
                            Services.SetChangeLogReference<ActionBase, JobBase.ReferenceObject>(this, TC.ActionSequence.MemberSchema.JobIDGardFailure, this.JobIDGardFailure_Ref);
                            Services.SetSingleReference<JobBase.ReferenceObject, JobIDGard>(ctx, JobIDGardFailure_Ref, _ActionSequence, TC.ActionSequence.MemberSchema.JobIDGardFailure);
                        }
                    }
                }
                // JobPDFCryptSuccess and JobPDFCryptError export with JobPDFCrypt as the target
                // type.
                if (ExportReferenceHandling.ContainsKey(TC.ActionSequence.MemberSchema.JobPDFCryptSuccess)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionSequence.MemberSchema.JobPDFCryptSuccess];
                    if (cfg != null)
                    {
                        if (this.JobPDFCryptSuccess != null)
                        {
                            Services.SetChangeLogObject<ActionBase, JobBase>(this, TC.ActionSequence.MemberSchema.JobPDFCryptSuccess, this.JobPDFCryptSuccess, cfg.LogAsReference);
                            // SetSingleObject is given JobPDFCrypt as the target type for the
                            // success member.
                            Services.SetSingleObject<JobBase, JobPDFCrypt>(ctx, this.JobPDFCryptSuccess, _ActionSequence, TC.ActionSequence.MemberSchema.JobPDFCryptSuccess, this.IsCreating(_ActionSequence), cfg);
                        }
                    }
                    else
                    {
                        if (this.JobPDFCryptSuccess_Ref != null)
                        {
                            Services.SetChangeLogReference<ActionBase, JobBase.ReferenceObject>(this, TC.ActionSequence.MemberSchema.JobPDFCryptSuccess, this.JobPDFCryptSuccess_Ref);
                            Services.SetSingleReference<JobBase.ReferenceObject, JobPDFCrypt>(ctx, JobPDFCryptSuccess_Ref, _ActionSequence, TC.ActionSequence.MemberSchema.JobPDFCryptSuccess);
                        }
                    }
                }
                // JobPDFCryptError is the partner of JobPDFCryptSuccess. Configuring its key by
                // itself exports only this member.
                if (ExportReferenceHandling.ContainsKey(TC.ActionSequence.MemberSchema.JobPDFCryptError)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionSequence.MemberSchema.JobPDFCryptError];
                    if (cfg != null)
                    {
                        if (this.JobPDFCryptError != null)
                        {
                            Services.SetChangeLogObject<ActionBase, JobBase>(this, TC.ActionSequence.MemberSchema.JobPDFCryptError, this.JobPDFCryptError, cfg.LogAsReference);
                            // Same JobPDFCrypt target type as the success member, with cfg
                            // forwarded.
                            Services.SetSingleObject<JobBase, JobPDFCrypt>(ctx, this.JobPDFCryptError, _ActionSequence, TC.ActionSequence.MemberSchema.JobPDFCryptError, this.IsCreating(_ActionSequence), cfg);
                        }
                    }
                    else
                    {
                        if (this.JobPDFCryptError_Ref != null)
                        {
                            Services.SetChangeLogReference<ActionBase, JobBase.ReferenceObject>(this, TC.ActionSequence.MemberSchema.JobPDFCryptError, this.JobPDFCryptError_Ref);
                            Services.SetSingleReference<JobBase.ReferenceObject, JobPDFCrypt>(ctx, JobPDFCryptError_Ref, _ActionSequence, TC.ActionSequence.MemberSchema.JobPDFCryptError);
                        }
                    }
                }
                // RemoteSuccess, RemoteRestricted and RemoteError all export with JobRemoteProcess
                // as the target type, each under its own key.
                if (ExportReferenceHandling.ContainsKey(TC.ActionSequence.MemberSchema.RemoteSuccess)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionSequence.MemberSchema.RemoteSuccess];
                    if (cfg != null)
                    {
                        if (this.RemoteSuccess != null)
                        {
                            Services.SetChangeLogObject<ActionBase, JobBase>(this, TC.ActionSequence.MemberSchema.RemoteSuccess, this.RemoteSuccess, cfg.LogAsReference);
                            // The loaded RemoteSuccess job is exported with JobRemoteProcess as
                            // the target type.
                            Services.SetSingleObject<JobBase, JobRemoteProcess>(ctx, this.RemoteSuccess, _ActionSequence, TC.ActionSequence.MemberSchema.RemoteSuccess, this.IsCreating(_ActionSequence), cfg);
                        }
                    }
                    else
                    {
                        if (this.RemoteSuccess_Ref != null)
                        {
                            Services.SetChangeLogReference<ActionBase, JobBase.ReferenceObject>(this, TC.ActionSequence.MemberSchema.RemoteSuccess, this.RemoteSuccess_Ref);
                            Services.SetSingleReference<JobBase.ReferenceObject, JobRemoteProcess>(ctx, RemoteSuccess_Ref, _ActionSequence, TC.ActionSequence.MemberSchema.RemoteSuccess);
                        }
                    }
                }
                // RemoteRestricted is the second of the three JobRemoteProcess members; its
                // handling is independent of the other two.
                if (ExportReferenceHandling.ContainsKey(TC.ActionSequence.MemberSchema.RemoteRestricted)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionSequence.MemberSchema.RemoteRestricted];
                    if (cfg != null)
                    {
                        if (this.RemoteRestricted != null)
                        {
                            Services.SetChangeLogObject<ActionBase, JobBase>(this, TC.ActionSequence.MemberSchema.RemoteRestricted, this.RemoteRestricted, cfg.LogAsReference);
                            // Exported with JobRemoteProcess as the target type, like
                            // RemoteSuccess and RemoteError.
                            Services.SetSingleObject<JobBase, JobRemoteProcess>(ctx, this.RemoteRestricted, _ActionSequence, TC.ActionSequence.MemberSchema.RemoteRestricted, this.IsCreating(_ActionSequence), cfg);
                        }
                    }
                    else
                    {
                        if (this.RemoteRestricted_Ref != null)
                        {
                            Services.SetChangeLogReference<ActionBase, JobBase.ReferenceObject>(this, TC.ActionSequence.MemberSchema.RemoteRestricted, this.RemoteRestricted_Ref);
                            Services.SetSingleReference<JobBase.ReferenceObject, JobRemoteProcess>(ctx, RemoteRestricted_Ref, _ActionSequence, TC.ActionSequence.MemberSchema.RemoteRestricted);
                        }
                    }
                }
                // RemoteError completes the JobRemoteProcess trio and follows the same two-mode
                // rule.
                if (ExportReferenceHandling.ContainsKey(TC.ActionSequence.MemberSchema.RemoteError)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionSequence.MemberSchema.RemoteError];
                    if (cfg != null)
                    {
                        if (this.RemoteError != null)
                        {
                            Services.SetChangeLogObject<ActionBase, JobBase>(this, TC.ActionSequence.MemberSchema.RemoteError, this.RemoteError, cfg.LogAsReference);
                            // The set call gives the loaded RemoteError job JobRemoteProcess as
                            // its target type.
                            Services.SetSingleObject<JobBase, JobRemoteProcess>(ctx, this.RemoteError, _ActionSequence, TC.ActionSequence.MemberSchema.RemoteError, this.IsCreating(_ActionSequence), cfg);
                        }
                    }
                    else
                    {
                        if (this.RemoteError_Ref != null)
                        {
                            Services.SetChangeLogReference<ActionBase, JobBase.ReferenceObject>(this, TC.ActionSequence.MemberSchema.RemoteError, this.RemoteError_Ref);
                            Services.SetSingleReference<JobBase.ReferenceObject, JobRemoteProcess>(ctx, RemoteError_Ref, _ActionSequence, TC.ActionSequence.MemberSchema.RemoteError);
                        }
                    }
                }
                // RPost is exported with JobRPost as the target type; the name is used as the
                // schema spells it.
                if (ExportReferenceHandling.ContainsKey(TC.ActionSequence.MemberSchema.RPost)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionSequence.MemberSchema.RPost];
                    if (cfg != null)
                    {
                        if (this.RPost != null)
                        {
                            Services.SetChangeLogObject<ActionBase, JobBase>(this, TC.ActionSequence.MemberSchema.RPost, this.RPost, cfg.LogAsReference);
                            // The loaded RPost job is set with JobRPost as the second type
                            // argument.
                            Services.SetSingleObject<JobBase, JobRPost>(ctx, this.RPost, _ActionSequence, TC.ActionSequence.MemberSchema.RPost, this.IsCreating(_ActionSequence), cfg);
                        }
                    }
                    else
                    {
                        if (this.RPost_Ref != null)
                        {
                            Services.SetChangeLogReference<ActionBase, JobBase.ReferenceObject>(this, TC.ActionSequence.MemberSchema.RPost, this.RPost_Ref);
                            Services.SetSingleReference<JobBase.ReferenceObject, JobRPost>(ctx, RPost_Ref, _ActionSequence, TC.ActionSequence.MemberSchema.RPost);
                        }
                    }
                }
                // JobRichTextToMimeSuccess and JobRichTextToMimeError export with
                // JobRichtextToMime as the target type, spelled in the generic argument with a
                // lowercase t unlike the member names.
                if (ExportReferenceHandling.ContainsKey(TC.ActionSequence.MemberSchema.JobRichTextToMimeSuccess)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionSequence.MemberSchema.JobRichTextToMimeSuccess];
                    if (cfg != null)
                    {
                        if (this.JobRichTextToMimeSuccess != null)
                        {
                            Services.SetChangeLogObject<ActionBase, JobBase>(this, TC.ActionSequence.MemberSchema.JobRichTextToMimeSuccess, this.JobRichTextToMimeSuccess, cfg.LogAsReference);
                            // The second type argument is JobRichtextToMime, exactly as the type
                            // name is spelled.
                            Services.SetSingleObject<JobBase, JobRichtextToMime>(ctx, this.JobRichTextToMimeSuccess, _ActionSequence, TC.ActionSequence.MemberSchema.JobRichTextToMimeSuccess, this.IsCreating(_ActionSequence), cfg);
                        }
                    }
                    else
                    {
                        if (this.JobRichTextToMimeSuccess_Ref != null)
                        {
                            Services.SetChangeLogReference<ActionBase, JobBase.ReferenceObject>(this, TC.ActionSequence.MemberSchema.JobRichTextToMimeSuccess, this.JobRichTextToMimeSuccess_Ref);
                            Services.SetSingleReference<JobBase.ReferenceObject, JobRichtextToMime>(ctx, JobRichTextToMimeSuccess_Ref, _ActionSequence, TC.ActionSequence.MemberSchema.JobRichTextToMimeSuccess);
                        }
                    }
                }
                // JobRichTextToMimeError pairs with the success member and shares its target type.
                if (ExportReferenceHandling.ContainsKey(TC.ActionSequence.MemberSchema.JobRichTextToMimeError)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionSequence.MemberSchema.JobRichTextToMimeError];
                    if (cfg != null)
                    {
                        if (this.JobRichTextToMimeError != null)
                        {
                            Services.SetChangeLogObject<ActionBase, JobBase>(this, TC.ActionSequence.MemberSchema.JobRichTextToMimeError, this.JobRichTextToMimeError, cfg.LogAsReference);
                            // Same JobRichtextToMime target type, with the creation flag evaluated
                            // for this member.
                            Services.SetSingleObject<JobBase, JobRichtextToMime>(ctx, this.JobRichTextToMimeError, _ActionSequence, TC.ActionSequence.MemberSchema.JobRichTextToMimeError, this.IsCreating(_ActionSequence), cfg);
                        }
                    }
                    else
                    {
                        if (this.JobRichTextToMimeError_Ref != null)
                        {
                            Services.SetChangeLogReference<ActionBase, JobBase.ReferenceObject>(this, TC.ActionSequence.MemberSchema.JobRichTextToMimeError, this.JobRichTextToMimeError_Ref);
                            Services.SetSingleReference<JobBase.ReferenceObject, JobRichtextToMime>(ctx, JobRichTextToMimeError_Ref, _ActionSequence, TC.ActionSequence.MemberSchema.JobRichTextToMimeError);
                        }
                    }
                }
                // JobSharepointSuccess and JobSharepointFailure export with JobSharePoint as the
                // target type, which differs in capitalisation from the member names.
                if (ExportReferenceHandling.ContainsKey(TC.ActionSequence.MemberSchema.JobSharepointSuccess)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionSequence.MemberSchema.JobSharepointSuccess];
                    if (cfg != null)
                    {
                        if (this.JobSharepointSuccess != null)
                        {
                            Services.SetChangeLogObject<ActionBase, JobBase>(this, TC.ActionSequence.MemberSchema.JobSharepointSuccess, this.JobSharepointSuccess, cfg.LogAsReference);
                            // SetSingleObject is given JobSharePoint as the target type for the
                            // success member.
                            Services.SetSingleObject<JobBase, JobSharePoint>(ctx, this.JobSharepointSuccess, _ActionSequence, TC.ActionSequence.MemberSchema.JobSharepointSuccess, this.IsCreating(_ActionSequence), cfg);
                        }
                    }
                    else
                    {
                        if (this.JobSharepointSuccess_Ref != null)
                        {
                            Services.SetChangeLogReference<ActionBase, JobBase.ReferenceObject>(this, TC.ActionSequence.MemberSchema.JobSharepointSuccess, this.JobSharepointSuccess_Ref);
                            Services.SetSingleReference<JobBase.ReferenceObject, JobSharePoint>(ctx, JobSharepointSuccess_Ref, _ActionSequence, TC.ActionSequence.MemberSchema.JobSharepointSuccess);
                        }
                    }
                }
                // JobSharepointFailure mirrors JobSharepointSuccess under its own key.
                if (ExportReferenceHandling.ContainsKey(TC.ActionSequence.MemberSchema.JobSharepointFailure)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionSequence.MemberSchema.JobSharepointFailure];
                    if (cfg != null)
                    {
                        if (this.JobSharepointFailure != null)
                        {
                            Services.SetChangeLogObject<ActionBase, JobBase>(this, TC.ActionSequence.MemberSchema.JobSharepointFailure, this.JobSharepointFailure, cfg.LogAsReference);
                            // Same JobSharePoint target type as the success member; cfg is
                            // forwarded.
                            Services.SetSingleObject<JobBase, JobSharePoint>(ctx, this.JobSharepointFailure, _ActionSequence, TC.ActionSequence.MemberSchema.JobSharepointFailure, this.IsCreating(_ActionSequence), cfg);
                        }
                    }
                    else
                    {
                        if (this.JobSharepointFailure_Ref != null)
                        {
                            Services.SetChangeLogReference<ActionBase, JobBase.ReferenceObject>(this, TC.ActionSequence.MemberSchema.JobSharepointFailure, this.JobSharepointFailure_Ref);
                            Services.SetSingleReference<JobBase.ReferenceObject, JobSharePoint>(ctx, JobSharepointFailure_Ref, _ActionSequence, TC.ActionSequence.MemberSchema.JobSharepointFailure);
                        }
                    }
                }
                // JobSimpleActionDone is exported with JobSimpleAction as the target type.
                if (ExportReferenceHandling.ContainsKey(TC.ActionSequence.MemberSchema.JobSimpleActionDone)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionSequence.MemberSchema.JobSimpleActionDone];
                    if (cfg != null)
                    {
                        if (this.JobSimpleActionDone != null)
                        {
                            Services.SetChangeLogObject<ActionBase, JobBase>(this, TC.ActionSequence.MemberSchema.JobSimpleActionDone, this.JobSimpleActionDone, cfg.LogAsReference);
                            // The loaded JobSimpleActionDone job is set with JobSimpleAction as
                            // the second type argument.
                            Services.SetSingleObject<JobBase, JobSimpleAction>(ctx, this.JobSimpleActionDone, _ActionSequence, TC.ActionSequence.MemberSchema.JobSimpleActionDone, this.IsCreating(_ActionSequence), cfg);
                        }
                    }
                    else
                    {
                        if (this.JobSimpleActionDone_Ref != null)
                        {
                            Services.SetChangeLogReference<ActionBase, JobBase.ReferenceObject>(this, TC.ActionSequence.MemberSchema.JobSimpleActionDone, this.JobSimpleActionDone_Ref);
                            Services.SetSingleReference<JobBase.ReferenceObject, JobSimpleAction>(ctx, JobSimpleActionDone_Ref, _ActionSequence, TC.ActionSequence.MemberSchema.JobSimpleActionDone);
                        }
                    }
                }
                // SpamMedium, SpamHigh and SpamLow export with JobSpam as the target type. They
                // appear in the order medium, high, low, each under its own key.
                if (ExportReferenceHandling.ContainsKey(TC.ActionSequence.MemberSchema.SpamMedium)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionSequence.MemberSchema.SpamMedium];
                    if (cfg != null)
                    {
                        if (this.SpamMedium != null)
                        {
                            Services.SetChangeLogObject<ActionBase, JobBase>(this, TC.ActionSequence.MemberSchema.SpamMedium, this.SpamMedium, cfg.LogAsReference);
                            // SpamMedium is set with JobSpam as the target type.
                            Services.SetSingleObject<JobBase, JobSpam>(ctx, this.SpamMedium, _ActionSequence, TC.ActionSequence.MemberSchema.SpamMedium, this.IsCreating(_ActionSequence), cfg);
                        }
                    }
                    else
                    {
                        if (this.SpamMedium_Ref != null)
                        {
                            Services.SetChangeLogReference<ActionBase, JobBase.ReferenceObject>(this, TC.ActionSequence.MemberSchema.SpamMedium, this.SpamMedium_Ref);
                            Services.SetSingleReference<JobBase.ReferenceObject, JobSpam>(ctx, SpamMedium_Ref, _ActionSequence, TC.ActionSequence.MemberSchema.SpamMedium);
                        }
                    }
                }
                // SpamHigh uses the same JobSpam target type as SpamMedium and SpamLow.
                if (ExportReferenceHandling.ContainsKey(TC.ActionSequence.MemberSchema.SpamHigh)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionSequence.MemberSchema.SpamHigh];
                    if (cfg != null)
                    {
                        if (this.SpamHigh != null)
                        {
                            Services.SetChangeLogObject<ActionBase, JobBase>(this, TC.ActionSequence.MemberSchema.SpamHigh, this.SpamHigh, cfg.LogAsReference);
                            // Exported with JobSpam as the second type argument; the loaded
                            // SpamHigh job and cfg are passed.
                            Services.SetSingleObject<JobBase, JobSpam>(ctx, this.SpamHigh, _ActionSequence, TC.ActionSequence.MemberSchema.SpamHigh, this.IsCreating(_ActionSequence), cfg);
                        }
                    }
                    else
                    {
                        if (this.SpamHigh_Ref != null)
                        {
                            Services.SetChangeLogReference<ActionBase, JobBase.ReferenceObject>(this, TC.ActionSequence.MemberSchema.SpamHigh, this.SpamHigh_Ref);
                            Services.SetSingleReference<JobBase.ReferenceObject, JobSpam>(ctx, SpamHigh_Ref, _ActionSequence, TC.ActionSequence.MemberSchema.SpamHigh);
                        }
                    }
                }
                // SpamLow is the last of the JobSpam members and follows the same two-mode rule.
                if (ExportReferenceHandling.ContainsKey(TC.ActionSequence.MemberSchema.SpamLow)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionSequence.MemberSchema.SpamLow];
                    if (cfg != null)
                    {
                        if (this.SpamLow != null)
                        {
                            Services.SetChangeLogObject<ActionBase, JobBase>(this, TC.ActionSequence.MemberSchema.SpamLow, this.SpamLow, cfg.LogAsReference);
                            // Same JobSpam target type; the creation flag is evaluated for this
                            // member.
                            Services.SetSingleObject<JobBase, JobSpam>(ctx, this.SpamLow, _ActionSequence, TC.ActionSequence.MemberSchema.SpamLow, this.IsCreating(_ActionSequence), cfg);
                        }
                    }
                    else
                    {
                        if (this.SpamLow_Ref != null)
                        {
                            Services.SetChangeLogReference<ActionBase, JobBase.ReferenceObject>(this, TC.ActionSequence.MemberSchema.SpamLow, this.SpamLow_Ref);
                            Services.SetSingleReference<JobBase.ReferenceObject, JobSpam>(ctx, SpamLow_Ref, _ActionSequence, TC.ActionSequence.MemberSchema.SpamLow);
                        }
                    }
                }
                // TestBase is exported with JobTestBase as the target type.
                if (ExportReferenceHandling.ContainsKey(TC.ActionSequence.MemberSchema.TestBase)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionSequence.MemberSchema.TestBase];
                    if (cfg != null)
                    {
                        if (this.TestBase != null)
                        {
                            Services.SetChangeLogObject<ActionBase, JobBase>(this, TC.ActionSequence.MemberSchema.TestBase, this.TestBase, cfg.LogAsReference);
                            // The loaded TestBase job is set with JobTestBase as the second type
                            // argument.
                            Services.SetSingleObject<JobBase, JobTestBase>(ctx, this.TestBase, _ActionSequence, TC.ActionSequence.MemberSchema.TestBase, this.IsCreating(_ActionSequence), cfg);
                        }
                    }
                    else
                    {
                        if (this.TestBase_Ref != null)
                        {
                            Services.SetChangeLogReference<ActionBase, JobBase.ReferenceObject>(this, TC.ActionSequence.MemberSchema.TestBase, this.TestBase_Ref);
                            Services.SetSingleReference<JobBase.ReferenceObject, JobTestBase>(ctx, TestBase_Ref, _ActionSequence, TC.ActionSequence.MemberSchema.TestBase);
                        }
                    }
                }
                // JobTrailerSuccess is exported with JobTrailer as the target type; no failure
                // counterpart is handled in this method.
                if (ExportReferenceHandling.ContainsKey(TC.ActionSequence.MemberSchema.JobTrailerSuccess)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionSequence.MemberSchema.JobTrailerSuccess];
                    if (cfg != null)
                    {
                        if (this.JobTrailerSuccess != null)
                        {
                            Services.SetChangeLogObject<ActionBase, JobBase>(this, TC.ActionSequence.MemberSchema.JobTrailerSuccess, this.JobTrailerSuccess, cfg.LogAsReference);
                            // SetSingleObject is given JobTrailer as the target type for this
                            // member.
                            Services.SetSingleObject<JobBase, JobTrailer>(ctx, this.JobTrailerSuccess, _ActionSequence, TC.ActionSequence.MemberSchema.JobTrailerSuccess, this.IsCreating(_ActionSequence), cfg);
                        }
                    }
                    else
                    {
                        if (this.JobTrailerSuccess_Ref != null)
                        {
                            Services.SetChangeLogReference<ActionBase, JobBase.ReferenceObject>(this, TC.ActionSequence.MemberSchema.JobTrailerSuccess, this.JobTrailerSuccess_Ref);
                            Services.SetSingleReference<JobBase.ReferenceObject, JobTrailer>(ctx, JobTrailerSuccess_Ref, _ActionSequence, TC.ActionSequence.MemberSchema.JobTrailerSuccess);
                        }
                    }
                }
                // UserRequest is exported with JobUserRequest as the target type.
                if (ExportReferenceHandling.ContainsKey(TC.ActionSequence.MemberSchema.UserRequest)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionSequence.MemberSchema.UserRequest];
                    if (cfg != null)
                    {
                        if (this.UserRequest != null)
                        {
                            Services.SetChangeLogObject<ActionBase, JobBase>(this, TC.ActionSequence.MemberSchema.UserRequest, this.UserRequest, cfg.LogAsReference);
                            // The loaded UserRequest job is set with JobUserRequest as the target
                            // type and with cfg.
                            Services.SetSingleObject<JobBase, JobUserRequest>(ctx, this.UserRequest, _ActionSequence, TC.ActionSequence.MemberSchema.UserRequest, this.IsCreating(_ActionSequence), cfg);
                        }
                    }
                    else
                    {
                        if (this.UserRequest_Ref != null)
                        {
                            Services.SetChangeLogReference<ActionBase, JobBase.ReferenceObject>(this, TC.ActionSequence.MemberSchema.UserRequest, this.UserRequest_Ref);
                            Services.SetSingleReference<JobBase.ReferenceObject, JobUserRequest>(ctx, UserRequest_Ref, _ActionSequence, TC.ActionSequence.MemberSchema.UserRequest);
                        }
                    }
                }
                // WDChecker begins the WD members, most of which have their own target types:
                // JobWDChecker, JobWDFP, JobWDFPSize, JobWDMailSize and JobWDPdfProtect.
                if (ExportReferenceHandling.ContainsKey(TC.ActionSequence.MemberSchema.WDChecker)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionSequence.MemberSchema.WDChecker];
                    if (cfg != null)
                    {
                        if (this.WDChecker != null)
                        {
                            Services.SetChangeLogObject<ActionBase, JobBase>(this, TC.ActionSequence.MemberSchema.WDChecker, this.WDChecker, cfg.LogAsReference);
                            // WDChecker is exported with JobWDChecker as the second type argument.
                            Services.SetSingleObject<JobBase, JobWDChecker>(ctx, this.WDChecker, _ActionSequence, TC.ActionSequence.MemberSchema.WDChecker, this.IsCreating(_ActionSequence), cfg);
                        }
                    }
                    else
                    {
                        if (this.WDChecker_Ref != null)
                        {
                            Services.SetChangeLogReference<ActionBase, JobBase.ReferenceObject>(this, TC.ActionSequence.MemberSchema.WDChecker, this.WDChecker_Ref);
                            Services.SetSingleReference<JobBase.ReferenceObject, JobWDChecker>(ctx, WDChecker_Ref, _ActionSequence, TC.ActionSequence.MemberSchema.WDChecker);
                        }
                    }
                }
                // WDFP is exported with JobWDFP as the target type, separately from WDFPSize
                // below.
                if (ExportReferenceHandling.ContainsKey(TC.ActionSequence.MemberSchema.WDFP)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionSequence.MemberSchema.WDFP];
                    if (cfg != null)
                    {
                        if (this.WDFP != null)
                        {
                            Services.SetChangeLogObject<ActionBase, JobBase>(this, TC.ActionSequence.MemberSchema.WDFP, this.WDFP, cfg.LogAsReference);
                            // The loaded WDFP job is set with JobWDFP as the target type.
                            Services.SetSingleObject<JobBase, JobWDFP>(ctx, this.WDFP, _ActionSequence, TC.ActionSequence.MemberSchema.WDFP, this.IsCreating(_ActionSequence), cfg);
                        }
                    }
                    else
                    {
                        if (this.WDFP_Ref != null)
                        {
                            Services.SetChangeLogReference<ActionBase, JobBase.ReferenceObject>(this, TC.ActionSequence.MemberSchema.WDFP, this.WDFP_Ref);
                            Services.SetSingleReference<JobBase.ReferenceObject, JobWDFP>(ctx, WDFP_Ref, _ActionSequence, TC.ActionSequence.MemberSchema.WDFP);
                        }
                    }
                }
                // WDFPSize has its own target type, JobWDFPSize, and is configured independently
                // of WDFP.
                if (ExportReferenceHandling.ContainsKey(TC.ActionSequence.MemberSchema.WDFPSize)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionSequence.MemberSchema.WDFPSize];
                    if (cfg != null)
                    {
                        if (this.WDFPSize != null)
                        {
                            Services.SetChangeLogObject<ActionBase, JobBase>(this, TC.ActionSequence.MemberSchema.WDFPSize, this.WDFPSize, cfg.LogAsReference);
                            // Exported with JobWDFPSize as the second type argument.
                            Services.SetSingleObject<JobBase, JobWDFPSize>(ctx, this.WDFPSize, _ActionSequence, TC.ActionSequence.MemberSchema.WDFPSize, this.IsCreating(_ActionSequence), cfg);
                        }
                    }
                    else
                    {
                        if (this.WDFPSize_Ref != null)
                        {
                            Services.SetChangeLogReference<ActionBase, JobBase.ReferenceObject>(this, TC.ActionSequence.MemberSchema.WDFPSize, this.WDFPSize_Ref);
                            Services.SetSingleReference<JobBase.ReferenceObject, JobWDFPSize>(ctx, WDFPSize_Ref, _ActionSequence, TC.ActionSequence.MemberSchema.WDFPSize);
                        }
                    }
                }
                // WDMailSize is exported with JobWDMailSize as the target type.
                if (ExportReferenceHandling.ContainsKey(TC.ActionSequence.MemberSchema.WDMailSize)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionSequence.MemberSchema.WDMailSize];
                    if (cfg != null)
                    {
                        if (this.WDMailSize != null)
                        {
                            Services.SetChangeLogObject<ActionBase, JobBase>(this, TC.ActionSequence.MemberSchema.WDMailSize, this.WDMailSize, cfg.LogAsReference);
                            // SetSingleObject is given JobWDMailSize as the target type for this
                            // member.
                            Services.SetSingleObject<JobBase, JobWDMailSize>(ctx, this.WDMailSize, _ActionSequence, TC.ActionSequence.MemberSchema.WDMailSize, this.IsCreating(_ActionSequence), cfg);
                        }
                    }
                    else
                    {
                        if (this.WDMailSize_Ref != null)
                        {
                            Services.SetChangeLogReference<ActionBase, JobBase.ReferenceObject>(this, TC.ActionSequence.MemberSchema.WDMailSize, this.WDMailSize_Ref);
                            Services.SetSingleReference<JobBase.ReferenceObject, JobWDMailSize>(ctx, WDMailSize_Ref, _ActionSequence, TC.ActionSequence.MemberSchema.WDMailSize);
                        }
                    }
                }
                // WDPDFPLoadError is exported with JobWDPdfProtect as the target type; member and
                // type are spelled as they stand.
                if (ExportReferenceHandling.ContainsKey(TC.ActionSequence.MemberSchema.WDPDFPLoadError)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionSequence.MemberSchema.WDPDFPLoadError];
                    if (cfg != null)
                    {
                        if (this.WDPDFPLoadError != null)
                        {
                            Services.SetChangeLogObject<ActionBase, JobBase>(this, TC.ActionSequence.MemberSchema.WDPDFPLoadError, this.WDPDFPLoadError, cfg.LogAsReference);
                            // The second type argument here is JobWDPdfProtect.
                            Services.SetSingleObject<JobBase, JobWDPdfProtect>(ctx, this.WDPDFPLoadError, _ActionSequence, TC.ActionSequence.MemberSchema.WDPDFPLoadError, this.IsCreating(_ActionSequence), cfg);
                        }
                    }
                    else
                    {
                        if (this.WDPDFPLoadError_Ref != null)
                        {
                            Services.SetChangeLogReference<ActionBase, JobBase.ReferenceObject>(this, TC.ActionSequence.MemberSchema.WDPDFPLoadError, this.WDPDFPLoadError_Ref);
                            Services.SetSingleReference<JobBase.ReferenceObject, JobWDPdfProtect>(ctx, WDPDFPLoadError_Ref, _ActionSequence, TC.ActionSequence.MemberSchema.WDPDFPLoadError);
                        }
                    }
                }
                // WDVirusClean, WDVirus, WDVirusDenied and WDVirusCustom all export with
                // JobWDVirus as the target type, each under its own schema key.
                if (ExportReferenceHandling.ContainsKey(TC.ActionSequence.MemberSchema.WDVirusClean)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionSequence.MemberSchema.WDVirusClean];
                    if (cfg != null)
                    {
                        if (this.WDVirusClean != null)
                        {
                            Services.SetChangeLogObject<ActionBase, JobBase>(this, TC.ActionSequence.MemberSchema.WDVirusClean, this.WDVirusClean, cfg.LogAsReference);
                            // WDVirusClean is set with JobWDVirus as the target type.
                            Services.SetSingleObject<JobBase, JobWDVirus>(ctx, this.WDVirusClean, _ActionSequence, TC.ActionSequence.MemberSchema.WDVirusClean, this.IsCreating(_ActionSequence), cfg);
                        }
                    }
                    else
                    {
                        if (this.WDVirusClean_Ref != null)
                        {
                            Services.SetChangeLogReference<ActionBase, JobBase.ReferenceObject>(this, TC.ActionSequence.MemberSchema.WDVirusClean, this.WDVirusClean_Ref);
                            Services.SetSingleReference<JobBase.ReferenceObject, JobWDVirus>(ctx, WDVirusClean_Ref, _ActionSequence, TC.ActionSequence.MemberSchema.WDVirusClean);
                        }
                    }
                }
                // WDVirus shares JobWDVirus with the other three virus members. Its key alone
                // decides whether this block runs.
                if (ExportReferenceHandling.ContainsKey(TC.ActionSequence.MemberSchema.WDVirus)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionSequence.MemberSchema.WDVirus];
                    if (cfg != null)
                    {
                        if (this.WDVirus != null)
                        {
                            Services.SetChangeLogObject<ActionBase, JobBase>(this, TC.ActionSequence.MemberSchema.WDVirus, this.WDVirus, cfg.LogAsReference);
                            // Exported with JobWDVirus as the target type after its change-log
                            // call.
                            Services.SetSingleObject<JobBase, JobWDVirus>(ctx, this.WDVirus, _ActionSequence, TC.ActionSequence.MemberSchema.WDVirus, this.IsCreating(_ActionSequence), cfg);
                        }
                    }
                    else
                    {
                        if (this.WDVirus_Ref != null)
                        {
                            Services.SetChangeLogReference<ActionBase, JobBase.ReferenceObject>(this, TC.ActionSequence.MemberSchema.WDVirus, this.WDVirus_Ref);
                            Services.SetSingleReference<JobBase.ReferenceObject, JobWDVirus>(ctx, WDVirus_Ref, _ActionSequence, TC.ActionSequence.MemberSchema.WDVirus);
                        }
                    }
                }
                // WDVirusDenied follows the same rule with JobWDVirus as its target type.
                if (ExportReferenceHandling.ContainsKey(TC.ActionSequence.MemberSchema.WDVirusDenied)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionSequence.MemberSchema.WDVirusDenied];
                    if (cfg != null)
                    {
                        if (this.WDVirusDenied != null)
                        {
                            Services.SetChangeLogObject<ActionBase, JobBase>(this, TC.ActionSequence.MemberSchema.WDVirusDenied, this.WDVirusDenied, cfg.LogAsReference);
                            // The loaded WDVirusDenied job is set with JobWDVirus as the second
                            // type argument.
                            Services.SetSingleObject<JobBase, JobWDVirus>(ctx, this.WDVirusDenied, _ActionSequence, TC.ActionSequence.MemberSchema.WDVirusDenied, this.IsCreating(_ActionSequence), cfg);
                        }
                    }
                    else
                    {
                        if (this.WDVirusDenied_Ref != null)
                        {
                            Services.SetChangeLogReference<ActionBase, JobBase.ReferenceObject>(this, TC.ActionSequence.MemberSchema.WDVirusDenied, this.WDVirusDenied_Ref);
                            Services.SetSingleReference<JobBase.ReferenceObject, JobWDVirus>(ctx, WDVirusDenied_Ref, _ActionSequence, TC.ActionSequence.MemberSchema.WDVirusDenied);
                        }
                    }
                }
                // WDVirusCustom is the last job member of the sequence branch, also exported with
                // JobWDVirus as the target type.
                if (ExportReferenceHandling.ContainsKey(TC.ActionSequence.MemberSchema.WDVirusCustom)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionSequence.MemberSchema.WDVirusCustom];
                    if (cfg != null)
                    {
                        if (this.WDVirusCustom != null)
                        {
                            Services.SetChangeLogObject<ActionBase, JobBase>(this, TC.ActionSequence.MemberSchema.WDVirusCustom, this.WDVirusCustom, cfg.LogAsReference);
                            // Same JobWDVirus target type; cfg and the creation flag are
                            // forwarded.
                            Services.SetSingleObject<JobBase, JobWDVirus>(ctx, this.WDVirusCustom, _ActionSequence, TC.ActionSequence.MemberSchema.WDVirusCustom, this.IsCreating(_ActionSequence), cfg);
                        }
                    }
                    else
                    {
                        if (this.WDVirusCustom_Ref != null)
                        {
                            Services.SetChangeLogReference<ActionBase, JobBase.ReferenceObject>(this, TC.ActionSequence.MemberSchema.WDVirusCustom, this.WDVirusCustom_Ref);
                            Services.SetSingleReference<JobBase.ReferenceObject, JobWDVirus>(ctx, WDVirusCustom_Ref, _ActionSequence, TC.ActionSequence.MemberSchema.WDVirusCustom);
                        }
                    }
                }
                // ASLocation ends the sequence branch. It is the one sequence member typed
                // LocationBase rather than JobBase, and it exports with TC.LocationBase as the
                // target type.
                if (ExportReferenceHandling.ContainsKey(TC.ActionSequence.MemberSchema.ASLocation)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionSequence.MemberSchema.ASLocation];
                    if (cfg != null)
                    {
                        if (this.ASLocation != null)
                        {
                            // The change-log call is typed on LocationBase here instead of
                            // JobBase.
                            Services.SetChangeLogObject<ActionBase, LocationBase>(this, TC.ActionSequence.MemberSchema.ASLocation, this.ASLocation, cfg.LogAsReference);
                            // SetSingleObject is given LocationBase and TC.LocationBase as its
                            // type arguments, with the sequence entity as the target.
                            Services.SetSingleObject<LocationBase, TC.LocationBase>(ctx, this.ASLocation, _ActionSequence, TC.ActionSequence.MemberSchema.ASLocation, this.IsCreating(_ActionSequence), cfg);
                        }
                    }
                    else
                    {
                        if (this.ASLocation_Ref != null)
                        {
                            Services.SetChangeLogReference<ActionBase, LocationBase.ReferenceObject>(this, TC.ActionSequence.MemberSchema.ASLocation, this.ASLocation_Ref);
                            // In reference mode the entity receives ASLocation_Ref typed as
                            // LocationBase.ReferenceObject.
                            Services.SetSingleReference<LocationBase.ReferenceObject, TC.LocationBase>(ctx, ASLocation_Ref, _ActionSequence, TC.ActionSequence.MemberSchema.ASLocation);
                        }
                    }
                }
            }
            // This `as` test is not chained to the one above by else, so it is evaluated for every
            // entity, including one that was already handled as a sequence.
            ActionRunExternalProgram _ActionRunExternalProgram = _entity as ActionRunExternalProgram;
            if (_ActionRunExternalProgram != null)
            {
                // ACRunApplication is keyed in TC.ActionRunExternalProgram's schema, not the
                // sequence schema, and is exported typed as ExternalProgram with EPRun as the
                // target type.
                if (ExportReferenceHandling.ContainsKey(TC.ActionRunExternalProgram.MemberSchema.ACRunApplication)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionRunExternalProgram.MemberSchema.ACRunApplication];
                    if (cfg != null)
                    {
                        if (this.ACRunApplication != null)
                        {
                            Services.SetChangeLogObject<ActionBase, ExternalProgram>(this, TC.ActionRunExternalProgram.MemberSchema.ACRunApplication, this.ACRunApplication, cfg.LogAsReference);
                            // The creation flag here is evaluated on _ActionRunExternalProgram,
                            // the entity in this branch.
                            Services.SetSingleObject<ExternalProgram, EPRun>(ctx, this.ACRunApplication, _ActionRunExternalProgram, TC.ActionRunExternalProgram.MemberSchema.ACRunApplication, this.IsCreating(_ActionRunExternalProgram), cfg);
                        }
                    }
                    else
                    {
                        if (this.ACRunApplication_Ref != null)
                        {
                            Services.SetChangeLogReference<ActionBase, ExternalProgram.ReferenceObject>(this, TC.ActionRunExternalProgram.MemberSchema.ACRunApplication, this.ACRunApplication_Ref);
                            // The reference path sets ACRunApplication_Ref typed as
                            // ExternalProgram.ReferenceObject, again with EPRun as the target
                            // type.
                            Services.SetSingleReference<ExternalProgram.ReferenceObject, EPRun>(ctx, ACRunApplication_Ref, _ActionRunExternalProgram, TC.ActionRunExternalProgram.MemberSchema.ACRunApplication);
                        }
                    }
                }
            }
            // Re-route entities carry one member here, RecipientList, and it can be exported in
            // either of two ways.
            ActionReRoute _ActionReRoute = _entity as ActionReRoute;
            if (_ActionReRoute != null)
            {
                // RecipientList_Poco2Gemini_AsCustom is checked before the key. When it is true,
                // this poco's own custom methods do the export in place of the Services set calls;
                // when it is false, the standard path below is used. Either way,
                // ExportReferenceHandling must still hold the ActionReRoute RecipientList key, or
                // nothing is exported.
                if (RecipientList_Poco2Gemini_AsCustom)
                {
                    if (ExportReferenceHandling.ContainsKey(TC.ActionReRoute.MemberSchema.RecipientList)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionReRoute.MemberSchema.RecipientList];
                        // On the custom path there is no null test on RecipientList, so with a
                        // non-null cfg both the change-log call and the custom export receive the
                        // property even when it is null.
                        if (cfg != null)
                        {
                            Services.SetChangeLogObject<ActionBase, AddressListBase>(this, TC.ActionReRoute.MemberSchema.RecipientList, this.RecipientList, cfg.LogAsReference);
                            // The custom export gets the same argument shape as SetSingleObject:
                            // the context, the list, the entity, the schema member, the creation
                            // flag and cfg.
                            this.RecipientList_Poco2Gemini_CustomExport(ctx, this.RecipientList, _ActionReRoute, TC.ActionReRoute.MemberSchema.RecipientList, this.IsCreating(_ActionReRoute), cfg);
                        }
                        else
                        {
                            // Likewise RecipientList_Ref is passed unchecked here, so a null
                            // reference still produces a change-log call and a custom reference
                            // call.
                            Services.SetChangeLogReference<ActionBase, AddressListBase.ReferenceObject>(this, TC.ActionReRoute.MemberSchema.RecipientList, this.RecipientList_Ref);
                            // Unlike SetSingleReference, the custom reference export also receives
                            // the IsCreating flag for the re-route entity.
                            this.RecipientList_Poco2Gemini_CustomExportReference(ctx, this.RecipientList_Ref, _ActionReRoute, TC.ActionReRoute.MemberSchema.RecipientList, this.IsCreating(_ActionReRoute));
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(TC.ActionReRoute.MemberSchema.RecipientList)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionReRoute.MemberSchema.RecipientList];
                    if (cfg != null)
                    {
                        if (this.RecipientList != null)
                        {
                            Services.SetChangeLogObject<ActionBase, AddressListBase>(this, TC.ActionReRoute.MemberSchema.RecipientList, this.RecipientList, cfg.LogAsReference);
                            // On the standard path the list is typed AddressListBase and exported
                            // with AddressList as the target type.
                            Services.SetSingleObject<AddressListBase, AddressList>(ctx, this.RecipientList, _ActionReRoute, TC.ActionReRoute.MemberSchema.RecipientList, this.IsCreating(_ActionReRoute), cfg);
                        }
                    }
                    else
                    {
                        if (this.RecipientList_Ref != null)
                        {
                            Services.SetChangeLogReference<ActionBase, AddressListBase.ReferenceObject>(this, TC.ActionReRoute.MemberSchema.RecipientList, this.RecipientList_Ref);
                            // The standard reference path sets RecipientList_Ref typed as
                            // AddressListBase.ReferenceObject, with AddressList as the target
                            // type.
                            Services.SetSingleReference<AddressListBase.ReferenceObject, AddressList>(ctx, RecipientList_Ref, _ActionReRoute, TC.ActionReRoute.MemberSchema.RecipientList);
                        }
                    }
                }
            }
            // Notification entities use the same RecipientList handling as re-route entities,
            // keyed by TC.ActionNotification's schema, and also carry two template members.
            ActionNotification _ActionNotification = _entity as ActionNotification;
            if (_ActionNotification != null)
            {
                // The same RecipientList_Poco2Gemini_AsCustom flag governs both the re-route and
                // notification branches, so changing it switches the export method for both.
                if (RecipientList_Poco2Gemini_AsCustom)
                {
                    if (ExportReferenceHandling.ContainsKey(TC.ActionNotification.MemberSchema.RecipientList)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionNotification.MemberSchema.RecipientList];
                        // As in the re-route branch, no null test guards RecipientList on the
                        // custom object path.
                        if (cfg != null)
                        {
                            Services.SetChangeLogObject<ActionBase, AddressListBase>(this, TC.ActionNotification.MemberSchema.RecipientList, this.RecipientList, cfg.LogAsReference);
                            // The custom export is called with the notification entity and its own
                            // schema member, so the re-route and notification keys are configured
                            // separately.
                            this.RecipientList_Poco2Gemini_CustomExport(ctx, this.RecipientList, _ActionNotification, TC.ActionNotification.MemberSchema.RecipientList, this.IsCreating(_ActionNotification), cfg);
                        }
                        else
                        {
                            Services.SetChangeLogReference<ActionBase, AddressListBase.ReferenceObject>(this, TC.ActionNotification.MemberSchema.RecipientList, this.RecipientList_Ref);
                            // The custom reference export receives RecipientList_Ref unchecked,
                            // together with IsCreating for the notification entity.
                            this.RecipientList_Poco2Gemini_CustomExportReference(ctx, this.RecipientList_Ref, _ActionNotification, TC.ActionNotification.MemberSchema.RecipientList, this.IsCreating(_ActionNotification));
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(TC.ActionNotification.MemberSchema.RecipientList)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionNotification.MemberSchema.RecipientList];
                    if (cfg != null)
                    {
                        if (this.RecipientList != null)
                        {
                            Services.SetChangeLogObject<ActionBase, AddressListBase>(this, TC.ActionNotification.MemberSchema.RecipientList, this.RecipientList, cfg.LogAsReference);
                            // The standard path exports the list with AddressList as the target
                            // type, as in the re-route branch.
                            Services.SetSingleObject<AddressListBase, AddressList>(ctx, this.RecipientList, _ActionNotification, TC.ActionNotification.MemberSchema.RecipientList, this.IsCreating(_ActionNotification), cfg);
                        }
                    }
                    else
                    {
                        if (this.RecipientList_Ref != null)
                        {
                            Services.SetChangeLogReference<ActionBase, AddressListBase.ReferenceObject>(this, TC.ActionNotification.MemberSchema.RecipientList, this.RecipientList_Ref);
                            // Reference mode sets RecipientList_Ref on the notification entity
                            // with AddressList as the target type.
                            Services.SetSingleReference<AddressListBase.ReferenceObject, AddressList>(ctx, RecipientList_Ref, _ActionNotification, TC.ActionNotification.MemberSchema.RecipientList);
                        }
                    }
                }
                // NotificationTemplate is typed NotificationTPL on the poco side and exported with
                // TC.NotificationTPL as the target type; RecipientList does not affect this block.
                if (ExportReferenceHandling.ContainsKey(TC.ActionNotification.MemberSchema.NotificationTemplate)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionNotification.MemberSchema.NotificationTemplate];
                    if (cfg != null)
                    {
                        if (this.NotificationTemplate != null)
                        {
                            Services.SetChangeLogObject<ActionBase, NotificationTPL>(this, TC.ActionNotification.MemberSchema.NotificationTemplate, this.NotificationTemplate, cfg.LogAsReference);
                            // The template is set with the same type names on both sides,
                            // NotificationTPL and TC.NotificationTPL.
                            Services.SetSingleObject<NotificationTPL, TC.NotificationTPL>(ctx, this.NotificationTemplate, _ActionNotification, TC.ActionNotification.MemberSchema.NotificationTemplate, this.IsCreating(_ActionNotification), cfg);
                        }
                    }
                    else
                    {
                        if (this.NotificationTemplate_Ref != null)
                        {
                            Services.SetChangeLogReference<ActionBase, NotificationTPL.ReferenceObject>(this, TC.ActionNotification.MemberSchema.NotificationTemplate, this.NotificationTemplate_Ref);
                            Services.SetSingleReference<NotificationTPL.ReferenceObject, TC.NotificationTPL>(ctx, NotificationTemplate_Ref, _ActionNotification, TC.ActionNotification.MemberSchema.NotificationTemplate);
                        }
                    }
                }
                // SMSNotificationTemplate uses the same types as NotificationTemplate but has its
                // own key, property and _Ref, so each template is configured on its own.
                if (ExportReferenceHandling.ContainsKey(TC.ActionNotification.MemberSchema.SMSNotificationTemplate)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionNotification.MemberSchema.SMSNotificationTemplate];
                    if (cfg != null)
                    {
                        if (this.SMSNotificationTemplate != null)
                        {
                            Services.SetChangeLogObject<ActionBase, NotificationTPL>(this, TC.ActionNotification.MemberSchema.SMSNotificationTemplate, this.SMSNotificationTemplate, cfg.LogAsReference);
                            // The loaded SMS template is set on the notification entity with
                            // TC.NotificationTPL as the target type.
                            Services.SetSingleObject<NotificationTPL, TC.NotificationTPL>(ctx, this.SMSNotificationTemplate, _ActionNotification, TC.ActionNotification.MemberSchema.SMSNotificationTemplate, this.IsCreating(_ActionNotification), cfg);
                        }
                    }
                    else
                    {
                        if (this.SMSNotificationTemplate_Ref != null)
                        {
                            Services.SetChangeLogReference<ActionBase, NotificationTPL.ReferenceObject>(this, TC.ActionNotification.MemberSchema.SMSNotificationTemplate, this.SMSNotificationTemplate_Ref);
                            Services.SetSingleReference<NotificationTPL.ReferenceObject, TC.NotificationTPL>(ctx, SMSNotificationTemplate_Ref, _ActionNotification, TC.ActionNotification.MemberSchema.SMSNotificationTemplate);
                        }
                    }
                }
            }
            // Copy-to-mailbox entities have a single member here, REVERSEREF_MailboxData_Action,
            // which is typed MailData on the poco side.
            ActionCopyToMailbox _ActionCopyToMailbox = _entity as ActionCopyToMailbox;
            if (_ActionCopyToMailbox != null)
            {
                // The key comes from TC.ActionCopyToMailbox's schema. The member is exported with
                // MailboxData as the target type, and its name is used as it stands.
                if (ExportReferenceHandling.ContainsKey(TC.ActionCopyToMailbox.MemberSchema.REVERSEREF_MailboxData_Action)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionCopyToMailbox.MemberSchema.REVERSEREF_MailboxData_Action];
                    if (cfg != null)
                    {
                        if (this.REVERSEREF_MailboxData_Action != null)
                        {
                            Services.SetChangeLogObject<ActionBase, MailData>(this, TC.ActionCopyToMailbox.MemberSchema.REVERSEREF_MailboxData_Action, this.REVERSEREF_MailboxData_Action, cfg.LogAsReference);
                            // SetSingleObject is given MailData and MailboxData as its type
                            // arguments, with the mailbox action entity as the target.
                            Services.SetSingleObject<MailData, MailboxData>(ctx, this.REVERSEREF_MailboxData_Action, _ActionCopyToMailbox, TC.ActionCopyToMailbox.MemberSchema.REVERSEREF_MailboxData_Action, this.IsCreating(_ActionCopyToMailbox), cfg);
                        }
                    }
                    else
                    {
                        if (this.REVERSEREF_MailboxData_Action_Ref != null)
                        {
                            Services.SetChangeLogReference<ActionBase, MailData.ReferenceObject>(this, TC.ActionCopyToMailbox.MemberSchema.REVERSEREF_MailboxData_Action, this.REVERSEREF_MailboxData_Action_Ref);
                            // Reference mode passes REVERSEREF_MailboxData_Action_Ref typed as
                            // MailData.ReferenceObject.
                            Services.SetSingleReference<MailData.ReferenceObject, MailboxData>(ctx, REVERSEREF_MailboxData_Action_Ref, _ActionCopyToMailbox, TC.ActionCopyToMailbox.MemberSchema.REVERSEREF_MailboxData_Action);
                        }
                    }
                }
            }
            // Copy-to-location entities export ACLocation, which uses the same LocationBase and
            // TC.LocationBase types as ASLocation but is keyed in TC.ActionCopyToLocation's
            // schema.
            ActionCopyToLocation _ActionCopyToLocation = _entity as ActionCopyToLocation;
            if (_ActionCopyToLocation != null)
            {
                // Because the two location members have different schema keys, ACLocation and
                // ASLocation need separate entries in ExportReferenceHandling.
                if (ExportReferenceHandling.ContainsKey(TC.ActionCopyToLocation.MemberSchema.ACLocation)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionCopyToLocation.MemberSchema.ACLocation];
                    if (cfg != null)
                    {
                        if (this.ACLocation != null)
                        {
                            Services.SetChangeLogObject<ActionBase, LocationBase>(this, TC.ActionCopyToLocation.MemberSchema.ACLocation, this.ACLocation, cfg.LogAsReference);
                            // The creation flag here is evaluated on _ActionCopyToLocation, the
                            // entity in this branch.
                            Services.SetSingleObject<LocationBase, TC.LocationBase>(ctx, this.ACLocation, _ActionCopyToLocation, TC.ActionCopyToLocation.MemberSchema.ACLocation, this.IsCreating(_ActionCopyToLocation), cfg);
                        }
                    }
                    else
                    {
                        if (this.ACLocation_Ref != null)
                        {
                            Services.SetChangeLogReference<ActionBase, LocationBase.ReferenceObject>(this, TC.ActionCopyToLocation.MemberSchema.ACLocation, this.ACLocation_Ref);
                            // Reference mode sets ACLocation_Ref typed as
                            // LocationBase.ReferenceObject on the copy-to-location entity.
                            Services.SetSingleReference<LocationBase.ReferenceObject, TC.LocationBase>(ctx, ACLocation_Ref, _ActionCopyToLocation, TC.ActionCopyToLocation.MemberSchema.ACLocation);
                        }
                    }
                }
            }
            // Sequence is handled outside every `as` test and uses TC.ActionBase's own schema, so
            // it runs for every entity of any action type, and it runs last, after all the subtype
            // members above.
            if (ExportReferenceHandling.ContainsKey(TC.ActionBase.MemberSchema.Sequence)) { ExportInfo cfg = ExportReferenceHandling[TC.ActionBase.MemberSchema.Sequence];
                if (cfg != null)
                {
                    // Sequence is read without the `this.` prefix; it is the same poco property
                    // that the calls below pass explicitly.
                    if (Sequence != null)
                    {
                        Services.SetChangeLogObject<ActionBase, ActionBase>(this, TC.ActionBase.MemberSchema.Sequence, this.Sequence, cfg.LogAsReference);
                        // The target is _entity itself rather than a cast variable, with
                        // ActionSequence as the target type and IsCreating evaluated on _entity.
                        Services.SetSingleObject<ActionBase, ActionSequence>(ctx, this.Sequence, _entity, TC.ActionBase.MemberSchema.Sequence, this.IsCreating(_entity), cfg);
                    }
                }
                else
                {
                    if (this.Sequence_Ref != null)
                    {
                        Services.SetChangeLogReference<ActionBase, ActionBase.ReferenceObject>(this, TC.ActionBase.MemberSchema.Sequence, this.Sequence_Ref);
                        // Reference mode passes Sequence_Ref typed as ActionBase.ReferenceObject,
                        // with ActionSequence as the target type and _entity as the target.
                        Services.SetSingleReference<ActionBase.ReferenceObject, ActionSequence>(ctx, Sequence_Ref, _entity, TC.ActionBase.MemberSchema.Sequence);
                    }
                }
            }
        }
    }
}
