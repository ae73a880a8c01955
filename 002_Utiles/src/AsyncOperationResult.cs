using System;
using System.Threading;
using System.Collections.Generic;
using UtilesLog;

namespace Utiles
{
	/// <summary>
	/// Propiedades y métodos básicos de un proceso básico en segundo plano
	/// </summary>
	/// <remarks>
	/// <para>El cambio de estado es responsabilidad del proceso hijo. Para averiguar el estado actual, se usa el atributo State</para>
	/// <para>El evento OnProgress Se dispara cuando hay progreso en el proceso. El proceso hijo se responsabiliza de lanzarlo.</para>
	/// </remarks>
	public class AsyncOperationResult : NonExpiringMarshalByRefObject
	{
		public AsyncOperationResult(bool canabort)
		{
			this.CanAbort = canabort;
		}
		
		public void Cancel()
		{
		}
		public void ChangeState(AsyncOperationState newstate)
		{
		}
		
		public bool CanAbort {get; private set;}
		public AsyncOperationState State {get; private set;}

		/// <summary>
		/// Si el proceso se cancela o se termina, devuelve cadena descriptiva del resultado. Si no, devuelve null
		/// </summary>
		public string ErrorString { get; private set; }

		/// <summary>
		/// Evento señalado 
		/// </summary>
		public ManualResetEvent Finished {get; private set;}


		#region MarshalByRef
		public delegate void OnProgressEventHandler();
		public event OnProgressEventHandler OnProgress
		{
			add
			{
				// Lock-free subscription: a new combined delegate is built and stored only if the
				// field still holds the value that was read; otherwise the loop retries, so a
				// concurrent add or remove is not lost.
				OnProgressEventHandler actual = _OnProgress;
				OnProgressEventHandler h;
				do
				{
					h = actual;
					OnProgressEventHandler h2 = (OnProgressEventHandler)Delegate.Combine(h, value);
					actual = Interlocked.CompareExchange(ref _OnProgress, h2, h);
				} while (actual != h);
			}
			remove
			{
				// Same compare-and-retry loop as add, using Delegate.Remove.
				OnProgressEventHandler actual = _OnProgress;
				OnProgressEventHandler h;
				do
				{
					h = actual;
					OnProgressEventHandler h2 = (OnProgressEventHandler)Delegate.Remove(h, value);
					actual = Interlocked.CompareExchange(ref _OnProgress, h2, h);
				} while (actual != h);
			}
		}
		OnProgressEventHandler _OnProgress;
		#endregion
	} // Class AsyncOperationResult
} // Namespace
