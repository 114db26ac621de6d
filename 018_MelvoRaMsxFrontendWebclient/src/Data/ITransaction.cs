/*
 * A disposable transaction that exposes its SellenorDBContext, with start, execute, backup, bulk
 * load and bulk delete steps; the entity passed to Start defaults to null.
 */
using MelvoRa.Gemini;
using System;

namespace MelvoRa.Msx.Frontend.Webclient.Data
{
	public interface ITransaction : IDisposable
	{
		void BulkLoad(IBulkLoader bulkLoader);
		void Start(SellenorDBEntity entity = null);
		bool Backup();
		SellenorDBEntity Execute();
		DeleteMultipleResult DeleteMulti(SellenorDBEntityCollection entitiesToDelete);
		SellenorDBContext Context { get; }
	}
}
