/*
 * Singleton that manages the return-code maps of external programs; each map ties one numeric
 * return code to a meaning and a description for one program. Create, find and delete scan the
 * program's ReturnCodeMaps for a matching code, and CreateEPReturnCode refuses a code that is
 * already there. ChangeReturnCodes moves maps from one program to another across the whole table.
 */
using MelvoRa.Gemini;

namespace MelvoRa.Msx.Config.BusinessLogic
{
    public class ReturnCodeMap : BusinessLogicBase<TC.ReturnCodeMap>
    {
        private static readonly object
            InstanceFactoryLock = new object();

        private static ReturnCodeMap _instance = null;

        private ReturnCodeMap()
            : base() { }

        public static ReturnCodeMap Instance
        {
            get
            {
                // Every access takes the lock, so only one instance is ever built even when
                // threads race on first use.
                lock (InstanceFactoryLock)
                    if (_instance == null)
                        _instance = new ReturnCodeMap();
                return _instance;
            }
        }

        /// <summary>
        /// Only the first map with the given code is deleted; returns false when the program has
        /// none.
        /// </summary>
        public bool DeleteEPReturnCode(SellenorDBContext context, TC.ExternalProgram externalProgram, long returnCode)
        {
            foreach (TC.ReturnCodeMap map in externalProgram.ReturnCodeMaps)
            {
                if (returnCode == map.ReturnCode)
                {
                    Delete(context, map);
                    return true;
                }
            }
            return false;
        }

        public bool CreateEPReturnCode(SellenorDBContext context, TC.ExternalProgram externalProgram, TC.Root.ReturnCodeMeaningType meaning,
            long returnCode, string description = "")
        {
            foreach (TC.ReturnCodeMap map in externalProgram.ReturnCodeMaps)
            {
                // A duplicate code leaves the existing map untouched and reports false; for
                // example, adding 2 when 2 is already mapped creates nothing.
                if (returnCode == map.ReturnCode)
                    return false;
            }
            TC.ReturnCodeMap newEntity = Create(context);
            newEntity.Description = description ?? string.Empty;
            newEntity.Meaning = (long)meaning;
            newEntity.ReturnCode = returnCode;
            newEntity.ExternalProgram = externalProgram;
            context.UpdateEntity(newEntity);
            return true;
        }

        public void ChangeReturnCodes(SellenorDBContext context, TC.ExternalProgram existingEP, TC.ExternalProgram newEP)
        {
            // Loads every map in the table, not just the old program's maps, and matches by
            // reference, so only maps that point to the same object instance as existingEP are
            // moved.
            var list = Query(context, null);
            foreach (TC.ReturnCodeMap map in list)
            {
                if (ReferenceEquals(map.ExternalProgram, existingEP))
                {
                    map.ExternalProgram = newEP;
                    // The updated entity is the map itself, which now refers to the new external program.
                    context.UpdateEntity(map);
                }
            }
        }

        public TC.ReturnCodeMap FindEPReturnCode(TC.ExternalProgram externalProgram, long returnCode)
        {
            foreach (TC.ReturnCodeMap map in externalProgram.ReturnCodeMaps)
            {
                if (returnCode == map.ReturnCode)
                    return map;
            }
            return null;
        }
    } // ReturnCodeMap
} // MelvoRa.Msx.Config.BusinessLogic
