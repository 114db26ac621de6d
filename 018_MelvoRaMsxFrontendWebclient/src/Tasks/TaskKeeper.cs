/*
 * Pairs a database task record with the open database it came from, so both can be released
 * together.
 */
using MelvoRa.Gemini.Serializer.Db;
using System;
using System.Threading.Tasks;

namespace MelvoRa.Msx.Frontend.Webclient.Tasks
{
    public class TaskKeeper : IDisposable
    {
        public TaskKeeper(DBSchema.Task task, SellenorDBDatabaseDB database)
        {
            Task = task;
            Database = database;
        }

        public DBSchema.Task Task { get; private set; }
        public SellenorDBDatabaseDB Database { get; }


        /// <summary>
        /// Drops the task reference and closes the database, so the keeper owns the connection it
        /// was given.
        /// </summary>
        public void Dispose()
        {
            Task = null;
            Database.Close();
        }
    }
}
