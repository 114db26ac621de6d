/*
 * Carries the highest MaxID for each ClassIDs key letter from one database context to another.
 * ReadFromSource must run first: when isXml is true, it loads every ClassIDs entity from the
 * source and folds them into a shared dictionary. WriteToTarget then looks up each collected key
 * letter in the target, creates an entity when none exists, and gives every match the stored
 * maximum.
 */
using MelvoRa.Gemini;
using Microsoft.Extensions.Logging;
using ObjAccess;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication
{
    public sealed class DataTransferOnReset : IDataTransferOnReset
    {
        public DataTransferOnReset(ILogger logger)
        {
            _logger = logger;
        }

        public DataTransferOnReset(ILogger logger, string allAccessPassword)
        {
            _logger = logger;
            _allAccessPassword = allAccessPassword;
        }

        private readonly ILogger _logger;
        private readonly string? _allAccessPassword;
        /// <summary>
        /// Maps each key letter to the highest MaxID read so far. It is never cleared, so repeated
        /// reads accumulate.
        /// </summary>
        private readonly Dictionary<string, long> _classIDs = new();

        #region IDataTransferOnReset Members

        public void ReadFromSource(ObjAccess.SecurityContext secctx, bool isXml)
        {
            // The password is null when the one-argument constructor was used.
            var ctx = SecurityContextHelper.CreateContextFromData(secctx, _allAccessPassword);
            ReadFromSource(ctx, isXml);
        }

        public void WriteToTarget(SellenorDBContext ctx)
        {
            foreach (var cid in _classIDs)
            {
                var sel = new SellenorDBSelector(true);
                sel.AddNode(SellenorDBFilter.F(ClassIDs.MemberSchema.KeyLetter, cid.Key));
                ctx.LoadEntities(out SellenorDBCollection<ClassIDs> classIDs, sel);
                // With no target row for this key letter, one is created so the value still has an
                // entity to land on.
                if (classIDs.Count == 0)
                {
                    var classID = MelvoRa.Gemini.ObjectAccess.Services.CreateEntity<ClassIDs>(ctx);
                    classID.KeyLetter = cid.Key;
                    ctx.UpdateEntity(classID);
                    classIDs.Add(classID);
                }
                else if (classIDs.Count > 1)
                {
                    _logger.LogWarning("Found {ClassIdsCount} entries for ClassID '{ClassIdEntryKey}'", classIDs.Count, cid.Key);
                }
                foreach (var classID in classIDs)
                {
                    classID.MaxID = cid.Value;
                }
            }
        }

        #endregion

        #region ReadFromSource

        public void ReadFromSource(SellenorDBContext ctx, bool isXml)
        {
            // When isXml is false nothing is read, so WriteToTarget writes only values from
            // earlier reads.
            if (isXml)
            {
                ctx.LoadEntities(out SellenorDBCollection<ClassIDs> classIDs);
                foreach (var classID in classIDs)
                {
                    if (_classIDs.ContainsKey(classID.KeyLetter))
                    {
                        // A repeated key letter keeps the larger value; for example, rows with
                        // MaxID 40 and 25 leave 40.
                        _classIDs[classID.KeyLetter] = Math.Max(_classIDs[classID.KeyLetter], classID.MaxID);
                    }
                    else
                    {
                        _classIDs[classID.KeyLetter] = classID.MaxID;
                    }
                }
            }
        }

        #endregion
    }

}
