using System;
using MelvoRa.Gemini;

namespace MelvoRa.Msx.Frontend.Webclient.Data
{
	/// <summary>
	/// Wraps a SellenorDBContext and ties an optional extra disposable to its lifetime; the base Dispose
	/// does nothing.
	/// </summary>
	public class ReadonlyContext : IDisposable
	{
		public SellenorDBContext Context { get; }

		protected ReadonlyContext(SellenorDBContext context)
		{
			Context = context ?? throw new ArgumentNullException(nameof(context));
		}

		/// <summary>
		/// A plain context converts implicitly with no owned disposable, so disposing the wrapper
		/// does not dispose the context.
		/// </summary>
		public static implicit operator ReadonlyContext(SellenorDBContext ctx)
		{
			return new ReadonlyContext<IDisposable>(ctx, null);
		}

		public virtual void Dispose()
		{
		}
	}

	public class ReadonlyContext<T> : ReadonlyContext
		where T : IDisposable
	{
		private readonly T _disposable;

		public ReadonlyContext(SellenorDBContext context, T disposable) : base(context)
		{
			_disposable = disposable;
		}

		public override void Dispose()
		{
			// The null-conditional covers the null passed by the implicit conversion.
			_disposable?.Dispose();
		}
	}
}
