/*
 * Two pieces of module load and unload support share this file.
 * ModuleLoadExceptionHandlerException carries a nested exception beside the usual inner one. It
 * stores that exception in serialization data under the key NestedException, reads it back in the
 * serialization constructor, and prints both exceptions in framed blocks from ToString.
 * ModuleUninitializer is a single Stack of EventHandler delegates created by its static
 * constructor; the instance hooks one delegate to both DomainUnload and ProcessExit, and when
 * either event fires it calls every stored handler under the shared lock. AddHandler takes the
 * same lock, so registration and the unload pass never interleave.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;
using System.Threading;

namespace CrtImplementationDetails
{
    [Serializable]
    internal class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        // Fields
        private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";
        /// <summary>
        /// Second exception kept apart from InnerException, which holds the primary one; ToString
        /// prints the two in separate blocks.
        /// </summary>
        private Exception m_nestedException;

        // Methods
        protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context)
        : base(info, context)
        {
            // The key must match the one GetObjectData writes, or a deserialized instance comes
            // back without its nested exception.
            this.NestedException = (Exception)info.GetValue("NestedException", typeof(Exception));
            GC.KeepAlive(this);
        }

        public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException)
            : base(message, innerException)
        {
            this.NestedException = nestedException;
        }

        // Properties
        public Exception NestedException
        {
            get
            {
                return this.m_nestedException;
            }
            set
            {
                this.m_nestedException = value;
            }
        }

        // Methods
        public override string ToString()
        {
            string str;
            string str2;
            string text;
            // A missing inner or nested exception becomes an empty string, so its block in the
            // output is printed empty.
            if (this.InnerException != null)
            {
                text = this.InnerException.ToString();
            }
            else
            {
                text = string.Empty;
            }
            if (this.NestedException != null)
            {
                str2 = this.NestedException.ToString();
            }
            else
            {
                str2 = string.Empty;
            }
            // Slots 0 to 3 fill {0} to {3} in formatString: runtime type, message, inner exception
            // text and nested exception text.
            object[] objectArray = new object[4];
            objectArray[0] = this.GetType();
            if (this.Message != null)
            {
                str = this.Message;
            }
            else
            {
                str = string.Empty;
            }
            objectArray[1] = str;
            if (text != null)
            {
                str = text;
            }
            else
            {
                str = string.Empty;
            }
            objectArray[2] = str;
            if (str2 != null)
            {
                str = str2;
            }
            else
            {
                str = string.Empty;
            }
            objectArray[3] = str;
            // For example, message "load failed", an inner IOException and no nested exception
            // give a newline, the full type name, ": load failed", the IOException text between
            // the primary markers, and an empty nested block.
            string result = string.Format(formatString, objectArray);
            GC.KeepAlive(this);
            return result;
        }

        [SecurityCritical]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Base fields are written first; NestedException is added as type Exception so the
            // serialization constructor can read it back as the same type.
            base.GetObjectData(info, context);
            info.AddValue("NestedException", this.NestedException, typeof(Exception));
            GC.KeepAlive(this);
        }

    }

    /// <summary>
    /// Handlers pushed here run last-in, first-out, because enumerating a Stack starts from the
    /// most recently pushed item.
    /// </summary>
    internal class ModuleUninitializer : Stack
    {
        // Fields
        private static object @lock;
        /// <summary>
        /// Sole instance, built once by the static constructor after the lock object exists.
        /// </summary>
        internal static ModuleUninitializer _ModuleUninitializer;

        // Methods
        [SecuritySafeCritical]
        internal void AddHandler(EventHandler handler)
        {
            bool flag = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                RuntimeHelpers.PrepareConstrainedRegions();
                // The ref flag becomes true only once the lock is held, so the finally block exits
                // the monitor only if this call entered it.
                Monitor.Enter(@lock, ref flag);
                // Prepares the handler ahead of time so it can be called from the constrained
                // region during unload.
                RuntimeHelpers.PrepareDelegate(handler);
                Push(handler);
            }
            finally
            {
                if (flag)
                {
                    Monitor.Exit(@lock);
                }
            }
        }

        [SecurityCritical]
        static ModuleUninitializer()
        {
            @lock = new object();
            ModuleUninitializer._ModuleUninitializer = new ModuleUninitializer();
        }
        [SecuritySafeCritical]
        private ModuleUninitializer()
        {
            EventHandler value = new EventHandler(this.SingletonDomainUnload);
            // One delegate is hooked to both events, so the stored handlers are called when the
            // application domain unloads and when the process exits.
            AppDomain.CurrentDomain.DomainUnload += value;
            AppDomain.CurrentDomain.ProcessExit += value;
        }

        [PrePrepareMethod]
        [SecurityCritical]
        private void SingletonDomainUnload(object source, EventArgs arguments)
        {
            bool flag = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                RuntimeHelpers.PrepareConstrainedRegions();
                Monitor.Enter(@lock, ref flag);
                // Every handler gets the event's own source and arguments; an exception from one
                // handler ends the loop, and the finally block still releases the lock.
                IEnumerator enumerator = this.GetEnumerator();
                {
                    while (enumerator.MoveNext())
                    {
                        ((EventHandler)enumerator.Current).Invoke(source, arguments);
                    }
                }
            }
            finally
            {
                if (flag)
                {
                    Monitor.Exit(@lock);
                }
            }
        }
    }
}
