/*
 * Lets interpreted script classes inherit from MemoryStream. The outer adaptor tells the ILRuntime
 * domain which CLR type is being extended and which wrapper type stands in for it, and
 * CreateCLRInstance pairs each script object with a new Adapter. The Adapter is itself a real
 * MemoryStream, so host code can hold it as a Stream. Every overridden member follows one pattern:
 * it asks the matching cross-binding info whether the base implementation should run for the
 * wrapped instance, then either calls the MemoryStream member or forwards the arguments to the
 * script through Invoke. The constructor stores the wrapped instance and domain, and every
 * override reads them; ToString adds a re-entry flag of its own.
 */
using System;
using System.Linq;
using ILRuntime.CLR.Method;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using System.IO;
using System.Threading.Tasks;
using System.Threading;
using AppDomain = ILRuntime.Runtime.Enviorment.AppDomain;

namespace ILRuntimeAdapter
{
    /// <summary>
    /// Registered with the domain so that script types deriving from MemoryStream get a CLR-side
    /// object; its three members only describe the pairing and build wrappers.
    /// </summary>
    public class MemoryStreamAdapter : CrossBindingAdaptor
    {
        /// <summary>
        /// The CLR class that script types extend through this adaptor.
        /// </summary>
        public override Type BaseCLRType
        {
            get
            {
                return typeof(MemoryStream);
            }
        }

        /// <summary>
        /// The wrapper class whose instances stand in for script objects on the CLR side; Adapter
        /// derives from BaseCLRType by inheriting MemoryStream.
        /// </summary>
        public override Type AdaptorType
        {
            get
            {
                return typeof(Adapter);
            }
        }

        /// <summary>
        /// Each call yields a separate Adapter bound to that one script instance and domain, and so
        /// a separate, initially empty MemoryStream buffer.
        /// </summary>
        public override object CreateCLRInstance(AppDomain appdomain, ILTypeInstance instance)
        {
            return new Adapter(appdomain, instance);
        }

        /// <summary>
        /// Holds one script instance and overrides MemoryStream members, so calls made by host code
        /// through Stream or MemoryStream references can reach script overrides. Through
        /// CrossBindingAdaptorType it exposes the wrapped instance back to the interpreter via
        /// ILInstance.
        /// </summary>
        public class Adapter : MemoryStream, CrossBindingAdaptorType
        {
            /// <summary>
            /// The script object that every override consults and forwards to; only the
            /// two-argument constructor sets it.
            /// </summary>
            ILTypeInstance instance;
            ILRuntime.Runtime.Enviorment.AppDomain appdomain;
            /// <summary>
            /// Set while instance.ToString() is running. A call that comes back into this ToString
            /// during that time returns the type name instead of recursing again.
            /// </summary>
            bool isInvokingToString;
            /// <summary>
            /// Each info pairs a member name with its signature. FunctionInfo lists the parameter
            /// types and then the return type; MethodInfo lists only parameters, for void members.
            /// For Seek, &lt;long, SeekOrigin, long&gt; means an offset and an origin go in and a
            /// long position comes out. Property accessors use their get_ and set_ names.
            /// </summary>
            CrossBindingFunctionInfo<bool> mget_CanRead_0 = new CrossBindingFunctionInfo<bool>("get_CanRead");
            CrossBindingFunctionInfo<bool> mget_CanSeek_1 = new CrossBindingFunctionInfo<bool>("get_CanSeek");
            CrossBindingFunctionInfo<bool> mget_CanWrite_2 = new CrossBindingFunctionInfo<bool>("get_CanWrite");
            CrossBindingMethodInfo<bool> mDispose_3 = new CrossBindingMethodInfo<bool>("Dispose");
            CrossBindingMethodInfo mFlush_4 = new CrossBindingMethodInfo("Flush");
            CrossBindingFunctionInfo<CancellationToken, Task> mFlushAsync_5 = new CrossBindingFunctionInfo<CancellationToken, Task>("FlushAsync");
            CrossBindingFunctionInfo<byte[]> mGetBuffer_6 = new CrossBindingFunctionInfo<byte[]>("GetBuffer");
            CrossBindingFunctionInfo<int> mget_Capacity_8 = new CrossBindingFunctionInfo<int>("get_Capacity");
            CrossBindingMethodInfo<int> mset_Capacity_9 = new CrossBindingMethodInfo<int>("set_Capacity");
            CrossBindingFunctionInfo<long> mget_Length_10 = new CrossBindingFunctionInfo<long>("get_Length");
            CrossBindingFunctionInfo<long> mget_Position_11 = new CrossBindingFunctionInfo<long>("get_Position");
            CrossBindingMethodInfo<long> mset_Position_12 = new CrossBindingMethodInfo<long>("set_Position");
            CrossBindingFunctionInfo<byte[], int, int, CancellationToken, Task<int>> mReadAsync_14 = new CrossBindingFunctionInfo<byte[], int, int, CancellationToken, Task<int>>("ReadAsync");
            CrossBindingFunctionInfo<int> mReadByte_15 = new CrossBindingFunctionInfo<int>("ReadByte");
            CrossBindingFunctionInfo<Stream, int, CancellationToken, Task> mCopyToAsync_16 = new CrossBindingFunctionInfo<Stream, int, CancellationToken, Task>("CopyToAsync");
            CrossBindingFunctionInfo<long, SeekOrigin, long> mSeek_17 = new CrossBindingFunctionInfo<long, SeekOrigin, long>("Seek");
            CrossBindingMethodInfo<long> mSetLength_18 = new CrossBindingMethodInfo<long>("SetLength");
            CrossBindingFunctionInfo<byte[]> mToArray_19 = new CrossBindingFunctionInfo<byte[]>("ToArray");
            CrossBindingMethodInfo<byte[], int, int> mWrite_20 = new CrossBindingMethodInfo<byte[], int, int>("Write");
            CrossBindingFunctionInfo<byte[], int, int, CancellationToken, Task> mWriteAsync_21 = new CrossBindingFunctionInfo<byte[], int, int, CancellationToken, Task>("WriteAsync");
            CrossBindingMethodInfo<byte> mWriteByte_22 = new CrossBindingMethodInfo<byte>("WriteByte");
            CrossBindingMethodInfo<Stream> mWriteTo_23 = new CrossBindingMethodInfo<Stream>("WriteTo");
            CrossBindingFunctionInfo<bool> mget_CanTimeout_24 = new CrossBindingFunctionInfo<bool>("get_CanTimeout");
            CrossBindingFunctionInfo<int> mget_ReadTimeout_25 = new CrossBindingFunctionInfo<int>("get_ReadTimeout");
            CrossBindingMethodInfo<int> mset_ReadTimeout_26 = new CrossBindingMethodInfo<int>("set_ReadTimeout");
            CrossBindingFunctionInfo<int> mget_WriteTimeout_27 = new CrossBindingFunctionInfo<int>("get_WriteTimeout");
            CrossBindingMethodInfo<int> mset_WriteTimeout_28 = new CrossBindingMethodInfo<int>("set_WriteTimeout");
            CrossBindingMethodInfo<Stream, int> mCopyTo_29 = new CrossBindingMethodInfo<Stream, int>("CopyTo");
            CrossBindingMethodInfo mClose_30 = new CrossBindingMethodInfo("Close");
            CrossBindingFunctionInfo<byte[], int, int, AsyncCallback, object, IAsyncResult> mBeginRead_31 = new CrossBindingFunctionInfo<byte[], int, int, AsyncCallback, object, IAsyncResult>("BeginRead");
            CrossBindingFunctionInfo<IAsyncResult, int> mEndRead_32 = new CrossBindingFunctionInfo<IAsyncResult, int>("EndRead");
            CrossBindingFunctionInfo<byte[], int, int, AsyncCallback, object, IAsyncResult> mBeginWrite_33 = new CrossBindingFunctionInfo<byte[], int, int, AsyncCallback, object, IAsyncResult>("BeginWrite");
            CrossBindingMethodInfo<IAsyncResult> mEndWrite_34 = new CrossBindingMethodInfo<IAsyncResult>("EndWrite");
            CrossBindingFunctionInfo<ReadOnlyMemory<byte>, CancellationToken, Task> mWriteAsync_38 = new CrossBindingFunctionInfo<ReadOnlyMemory<byte>, CancellationToken, Task>("WriteAsync");
            CrossBindingFunctionInfo<object> mInitializeLifetimeService_40 = new CrossBindingFunctionInfo<object>("InitializeLifetimeService");
            
            /// <summary>
            /// Runs only the implicit MemoryStream constructor and leaves instance and appdomain
            /// null.
            /// </summary>
            public Adapter()
            {

            }

            /// <summary>
            /// Stores the pairing built by CreateCLRInstance. The base MemoryStream starts empty
            /// and expandable, and every base call below reads and writes that buffer.
            /// </summary>
            public Adapter(AppDomain appdomain, ILTypeInstance instance)
            {
                this.appdomain = appdomain;
                this.instance = instance;
            }

            /// <summary>
            /// Returns the wrapped script object so the interpreter can map this CLR wrapper back
            /// to it.
            /// </summary>
            public ILTypeInstance ILInstance { get { return instance; } }


        /// <summary>
        /// Stream.Dispose() calls Close(), and Stream.Close() calls Dispose(true). A dispose from
        /// host code therefore passes through both this override and Close below, and each one
        /// decides separately between the base member and the script.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (mDispose_3.CheckShouldInvokeBase(this.instance))
                base.Dispose(disposing);
            else
                mDispose_3.Invoke(this.instance, disposing);
        }

        /// <summary>
        /// Same dispatch shape as every member below. When CheckShouldInvokeBase on the wrapped
        /// instance is true, the MemoryStream implementation runs; otherwise Invoke runs the script
        /// method with the same arguments, and any result is returned unchanged.
        /// </summary>
        public override void Flush()
        {
            if (mFlush_4.CheckShouldInvokeBase(this.instance))
                base.Flush();
            else
                mFlush_4.Invoke(this.instance);
        }

        public override Task FlushAsync(CancellationToken cancellationToken)
        {
            if (mFlushAsync_5.CheckShouldInvokeBase(this.instance))
                return base.FlushAsync(cancellationToken);
            else
                return mFlushAsync_5.Invoke(this.instance, cancellationToken);
        }

        /// <summary>
        /// When the base runs, the returned array is the stream's internal buffer and can be longer
        /// than Length. For example, writing 3 bytes into a fresh stream gives Length 3 but a
        /// 256-byte buffer. ToArray below instead returns a copy trimmed to Length.
        /// </summary>
        public override byte[] GetBuffer()
        {
            if (mGetBuffer_6.CheckShouldInvokeBase(this.instance))
                return base.GetBuffer();
            else
                return mGetBuffer_6.Invoke(this.instance);
        }

        /// <summary>
        /// A Task&lt;int&gt; produced by the script is returned as-is, so callers that await it see
        /// whatever task the script builds.
        /// </summary>
        public override Task<int> ReadAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken)
        {
            if (mReadAsync_14.CheckShouldInvokeBase(this.instance))
                return base.ReadAsync(buffer, offset, count, cancellationToken);
            else
                return mReadAsync_14.Invoke(this.instance, buffer, offset, count, cancellationToken);
        }

        /// <summary>
        /// The base returns the next byte as 0 to 255 and advances Position, or returns -1 once
        /// Position has reached Length.
        /// </summary>
        public override int ReadByte()
        {
            if (mReadByte_15.CheckShouldInvokeBase(this.instance))
                return base.ReadByte();
            else
                return mReadByte_15.Invoke(this.instance);
        }

        public override Task CopyToAsync(Stream destination, int bufferSize, CancellationToken cancellationToken)
        {
            if (mCopyToAsync_16.CheckShouldInvokeBase(this.instance))
                return base.CopyToAsync(destination, bufferSize, cancellationToken);
            else
                return mCopyToAsync_16.Invoke(this.instance, destination, bufferSize, cancellationToken);
        }

        /// <summary>
        /// Base Seek moves Position relative to loc and returns the new position; on a 10-byte
        /// stream, Seek(-2, SeekOrigin.End) gives 8. A script override replaces this arithmetic
        /// entirely.
        /// </summary>
        public override long Seek(long offset, SeekOrigin loc)
        {
            if (mSeek_17.CheckShouldInvokeBase(this.instance))
                return base.Seek(offset, loc);
            else
                return mSeek_17.Invoke(this.instance, offset, loc);
        }

        /// <summary>
        /// In the base, shrinking below Position moves Position to the new length, and growing
        /// zero-fills the added bytes.
        /// </summary>
        public override void SetLength(long value)
        {
            if (mSetLength_18.CheckShouldInvokeBase(this.instance))
                base.SetLength(value);
            else
                mSetLength_18.Invoke(this.instance, value);
        }

        /// <summary>
        /// Base ToArray copies bytes 0 to Length into a new array, leaving Position and the
        /// internal buffer untouched.
        /// </summary>
        public override byte[] ToArray()
        {
            if (mToArray_19.CheckShouldInvokeBase(this.instance))
                return base.ToArray();
            else
                return mToArray_19.Invoke(this.instance);
        }

        /// <summary>
        /// Base Write copies count bytes from buffer, starting at offset, into the stream at
        /// Position, grows capacity as needed and advances Position by count.
        /// </summary>
        public override void Write(byte[] buffer, int offset, int count)
        {
            if (mWrite_20.CheckShouldInvokeBase(this.instance))
                base.Write(buffer, offset, count);
            else
                mWrite_20.Invoke(this.instance, buffer, offset, count);
        }

        public override Task WriteAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken)
        {
            if (mWriteAsync_21.CheckShouldInvokeBase(this.instance))
                return base.WriteAsync(buffer, offset, count, cancellationToken);
            else
                return mWriteAsync_21.Invoke(this.instance, buffer, offset, count, cancellationToken);
        }

        public override void WriteByte(byte value)
        {
            if (mWriteByte_22.CheckShouldInvokeBase(this.instance))
                base.WriteByte(value);
            else
                mWriteByte_22.Invoke(this.instance, value);
        }

        /// <summary>
        /// Base WriteTo copies the whole contents, from 0 to Length, into stream regardless of the
        /// current Position.
        /// </summary>
        public override void WriteTo(Stream stream)
        {
            if (mWriteTo_23.CheckShouldInvokeBase(this.instance))
                base.WriteTo(stream);
            else
                mWriteTo_23.Invoke(this.instance, stream);
        }

        /// <summary>
        /// Base Close reaches Dispose(true) above, so the script can change what closing does
        /// through either member.
        /// </summary>
        public override void Close()
        {
            if (mClose_30.CheckShouldInvokeBase(this.instance))
                base.Close();
            else
                mClose_30.Invoke(this.instance);
        }

        /// <summary>
        /// Each Begin/End pair dispatches on its own check. The IAsyncResult returned here is
        /// passed unchanged to whichever side EndRead picks.
        /// </summary>
        public override IAsyncResult BeginRead(byte[] buffer, int offset, int count, AsyncCallback callback, object state)
        {
            if (mBeginRead_31.CheckShouldInvokeBase(this.instance))
                return base.BeginRead(buffer, offset, count, callback, state);
            else
                return mBeginRead_31.Invoke(this.instance, buffer, offset, count, callback, state);
        }

        public override int EndRead(IAsyncResult asyncResult)
        {
            if (mEndRead_32.CheckShouldInvokeBase(this.instance))
                return base.EndRead(asyncResult);
            else
                return mEndRead_32.Invoke(this.instance, asyncResult);
        }

        public override IAsyncResult BeginWrite(byte[] buffer, int offset, int count, AsyncCallback callback, object state)
        {
            if (mBeginWrite_33.CheckShouldInvokeBase(this.instance))
                return base.BeginWrite(buffer, offset, count, callback, state);
            else
                return mBeginWrite_33.Invoke(this.instance, buffer, offset, count, callback, state);
        }

        public override void EndWrite(IAsyncResult asyncResult)
        {
            if (mEndWrite_34.CheckShouldInvokeBase(this.instance))
                base.EndWrite(asyncResult);
            else
                mEndWrite_34.Invoke(this.instance, asyncResult);
        }

        /// <summary>
        /// Remoting lifetime hook that Stream inherits from MarshalByRefObject; it follows the same
        /// dispatch.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            if (mInitializeLifetimeService_40.CheckShouldInvokeBase(this.instance))
                return base.InitializeLifetimeService();
            else
                return mInitializeLifetimeService_40.Invoke(this.instance);
        }

        /// <summary>
        /// Getters and setters each have their own info, so the two halves of one property dispatch
        /// separately.
        /// </summary>
        public override bool CanRead
        {
            get
            {
                if (mget_CanRead_0.CheckShouldInvokeBase(this.instance))
                    return base.CanRead;
                else
                    return mget_CanRead_0.Invoke(this.instance);
            }
        }

        public override bool CanSeek
        {
            get
            {
                if (mget_CanSeek_1.CheckShouldInvokeBase(this.instance))
                    return base.CanSeek;
                else
                    return mget_CanSeek_1.Invoke(this.instance);
            }
        }

        public override bool CanWrite
        {
            get
            {
                if (mget_CanWrite_2.CheckShouldInvokeBase(this.instance))
                    return base.CanWrite;
                else
                    return mget_CanWrite_2.Invoke(this.instance);
            }
        }

        /// <summary>
        /// The base getter reports the allocated size, for example 256 after the 3-byte write
        /// described at GetBuffer. The base setter throws ArgumentOutOfRangeException when value is
        /// below Length.
        /// </summary>
        public override int Capacity
        {
            get
            {
                if (mget_Capacity_8.CheckShouldInvokeBase(this.instance))
                    return base.Capacity;
                else
                    return mget_Capacity_8.Invoke(this.instance);
            }

            set
            {
                if (mset_Capacity_9.CheckShouldInvokeBase(this.instance))
                    base.Capacity = value;
                else
                    mset_Capacity_9.Invoke(this.instance, value);
            }
        }

        public override long Length
        {
            get
            {
                if (mget_Length_10.CheckShouldInvokeBase(this.instance))
                    return base.Length;
                else
                    return mget_Length_10.Invoke(this.instance);
            }
        }

        /// <summary>
        /// The base setter accepts values beyond Length without growing the stream; a later write
        /// at that position zero-fills the gap.
        /// </summary>
        public override long Position
        {
            get
            {
                if (mget_Position_11.CheckShouldInvokeBase(this.instance))
                    return base.Position;
                else
                    return mget_Position_11.Invoke(this.instance);
            }

            set
            {
                if (mset_Position_12.CheckShouldInvokeBase(this.instance))
                    base.Position = value;
                else
                    mset_Position_12.Invoke(this.instance, value);
            }
        }

        /// <summary>
        /// When the base runs, MemoryStream reports false here, and its ReadTimeout and
        /// WriteTimeout accessors below throw InvalidOperationException.
        /// </summary>
        public override bool CanTimeout
        {
            get
            {
                if (mget_CanTimeout_24.CheckShouldInvokeBase(this.instance))
                    return base.CanTimeout;
                else
                    return mget_CanTimeout_24.Invoke(this.instance);
            }
        }

        public override int ReadTimeout
        {
            get
            {
                if (mget_ReadTimeout_25.CheckShouldInvokeBase(this.instance))
                    return base.ReadTimeout;
                else
                    return mget_ReadTimeout_25.Invoke(this.instance);
            }

            set
            {
                if (mset_ReadTimeout_26.CheckShouldInvokeBase(this.instance))
                    base.ReadTimeout = value;
                else
                    mset_ReadTimeout_26.Invoke(this.instance, value);
            }
        }

        public override int WriteTimeout
        {
            get
            {
                if (mget_WriteTimeout_27.CheckShouldInvokeBase(this.instance))
                    return base.WriteTimeout;
                else
                    return mget_WriteTimeout_27.Invoke(this.instance);
            }

            set
            {
                if (mset_WriteTimeout_28.CheckShouldInvokeBase(this.instance))
                    base.WriteTimeout = value;
                else
                    mset_WriteTimeout_28.Invoke(this.instance, value);
            }
        }



        /// <summary>
        /// Looks up System.Object's parameterless ToString in the domain, then asks the script type
        /// which method overrides it. A null result or an ILMethod, meaning a script-defined
        /// override, leads to instance.ToString(). A CLR method leads straight to the type's full
        /// name.
        /// </summary>
        public override string ToString()
        {
            IMethod m = appdomain.ObjectType.GetMethod("ToString", 0);
            m = instance.Type.GetVirtualMethod(m);
            if (m == null || m is ILMethod)
            {
                // If instance.ToString() calls back into this adapter's ToString, the flag is
                // already set and the nested call returns FullName, which stops the recursion.
                if (!isInvokingToString)
                {
                    isInvokingToString = true;
                    string res = instance.ToString();
                    // Cleared before returning so that later calls run the script ToString again.
                    isInvokingToString = false;
                    return res;
                }
                else
                    return instance.Type.FullName;
            }
            else
                return instance.Type.FullName;
        }

        }
    }
}
