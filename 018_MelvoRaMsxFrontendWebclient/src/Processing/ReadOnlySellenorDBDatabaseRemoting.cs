/*
 * A remoting database that can still load and count but refuses writes. Inserting is turned off
 * through CanInsertEntity, and delete and update throw ExceptionReadOnly.
 */
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using static TC.Root;

namespace MelvoRa.Msx.Frontend.Webclient.Processing;

public class ReadOnlySellenorDBDatabaseRemoting : SellenorDBDatabaseRemoting
{
	public ReadOnlySellenorDBDatabaseRemoting(EntityProcessorRemotingConfig entityProcessor) : base(entityProcessor)
	{
	}

	protected override bool CanInsertEntity => false;

	/// <inheritdoc />
	protected override long DeleteInternal(SellenorRFLSchema schemaClass, bool withDerived, SellenorDBSelector selector)
	{
		throw new ExceptionReadOnly("DELETE");
	}

	/// <inheritdoc />
	protected override void UpdateEntity(SellenorDBContext context, SellenorDBEntity entity)
	{
		// This override replaces the base method, including its transaction branch, so writes fail
		// even inside a transaction; unsaved entities report CREATE and saved ones EDIT.
		throw new ExceptionReadOnly(entity.IsUnsaved ? "CREATE" : "EDIT");
	}
}
