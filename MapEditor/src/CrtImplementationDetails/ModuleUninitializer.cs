/*
 * Keeps one process-wide stack of EventHandler callbacks and runs them when the application domain
 * unloads or the process exits. The static constructor builds the single instance, and that
 * constructor hooks both events to one handler. AddHandler pushes callbacks under a shared static
 * lock, and the unload handler runs them under the same lock, newest first, because a Stack
 * enumerates from its top.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security;
using System.Threading;

namespace CrtImplementationDetails
{
	internal class ModuleUninitializer : Stack
	{
		#region Static Stuff

		static object @lock = new object();
	    internal static ModuleUninitializer _ModuleUninitializer;

	    [SecurityCritical]
	    static ModuleUninitializer()
	    {
	        _ModuleUninitializer = new ModuleUninitializer();
	    }

	    #endregion

	    #region Constructors

	    [SecuritySafeCritical]
	    private ModuleUninitializer()
	    {
	        EventHandler uninitializerHandler = this.SingletonDomainUnload;
	        AppDomain.CurrentDomain.DomainUnload += uninitializerHandler;
	        AppDomain.CurrentDomain.ProcessExit += uninitializerHandler;
	    }

	    #endregion

	    [SecurityCritical]
		[PrePrepareMethod]
		private void SingletonDomainUnload( object source, EventArgs arguments )
		{
			bool lockTaken = false;
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
				// Entering inside the try with lockTaken means the finally releases the lock only
				// if it was actually acquired.
				Monitor.Enter( @lock, ref lockTaken );
				foreach( EventHandler handler in this )
					handler( source, arguments );
			}
			finally
			{
				if( lockTaken )
					Monitor.Exit( @lock );
			}
		}
		
		[SecuritySafeCritical]
		
		internal void AddHandler( EventHandler handler )
		{
			bool lockTaken = false;
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
				Monitor.Enter( @lock, ref lockTaken );
				RuntimeHelpers.PrepareDelegate( handler );
				this.Push( handler );
			}
			finally
			{
				if( lockTaken )
					Monitor.Exit( @lock );
			}
		}
	}
}
