/*
 * Implements both ends of a binder interface for a firmware-update service. The abstract stub
 * receives incoming transactions in OnTransact and sends each numbered code to an abstract method
 * that a concrete service overrides. The nested Proxy turns the same six calls into parcels sent
 * over a remote IBinder. AsInterface chooses between them: it returns the local object when the
 * binder lives in this process and a Proxy otherwise. Both sides depend on the shared descriptor,
 * the shared transaction codes and the same field order in each reply: first the no-exception
 * marker, then the result.
 */
namespace Com.Wirelessone.WirelessOneAndroid
{
    using Android.OS;
    using System;

    public abstract class IFirmwareUpdateServiceStub : Binder, IInterface, IFirmwareUpdateService
    {
        /// <summary>
        /// Identifies the interface on both sides. The constructor registers it for local lookup,
        /// each proxy call writes it as the interface token, and each stub case checks it with
        /// EnforceInterface. If it is changed on one side only, the receiving check rejects the
        /// call.
        /// </summary>
        private const string descriptor = "com.Wirelessone.WirelessOneAndroid.IFirmwareUpdateService";
        /// <summary>
        /// Stub and proxy must agree on each code number, so renumbering one side requires the same
        /// change on the other. A code the stub does not list falls through to Binder's default
        /// handling.
        /// </summary>
        internal const int TransactionStartFlashing = 0x00000001;

        internal const int TransactionGetDeviceState = 0x00000002;

        internal const int TransactionGetStatus = 0x00000003;

        internal const int TransactionGetProgress = 0x00000004;

        internal const int TransactionGetServiceState = 0x00000005;

        internal const int TransactionCancelFlashing = 0x00000006;

        /// <summary>
        /// The stub answers this code by writing the descriptor, and it does not check an interface
        /// token first.
        /// </summary>
        private const int InterfaceTransaction = 1598968902;

        public IFirmwareUpdateServiceStub()
        {
            // Attaching this object under the descriptor makes QueryLocalInterface on this binder
            // return it, which lets in-process callers of AsInterface skip the proxy.
            this.AttachInterface(this, IFirmwareUpdateServiceStub.descriptor);
        }

        public abstract void StartFlashing();

        public abstract bool GetDeviceState();

        public abstract string GetStatus();

        public abstract int GetProgress();

        public abstract int GetServiceState();

        public abstract void CancelFlashing();

        public static IFirmwareUpdateService AsInterface(IBinder obj)
        {
            // A null binder yields null rather than a proxy around nothing.
            if ((obj == null))
            {
                return null;
            }

            // A binder in this process answers with the object attached in the constructor. A
            // remote binder answers null and is wrapped in a Proxy. The type test sends anything
            // attached under this descriptor that is not an IFirmwareUpdateService to the proxy
            // path as well.
            IInterface iin = obj.QueryLocalInterface(IFirmwareUpdateServiceStub.descriptor);
            if (((iin != null) && (iin is IFirmwareUpdateService)))
            {
                return ((IFirmwareUpdateService)(iin));
            }

            return new IFirmwareUpdateServiceStub.Proxy(obj);
        }

        public IBinder AsBinder()
        {
            return this;
        }

        /// <summary>
        /// Runs on the receiving side for each incoming call. Each handled case verifies the token,
        /// invokes the implementation and writes the no-exception marker before any result, which
        /// matches the proxy's order of ReadException followed by the read. Returning true marks
        /// the code as handled.
        /// </summary>
        protected override bool OnTransact(int code, Parcel data, Parcel reply, int flags)
        {
            switch (code)
            {
                case InterfaceTransaction:
                    {
                        reply.WriteString(IFirmwareUpdateServiceStub.descriptor);
                        return true;
                    }
                case TransactionStartFlashing:
                    {
                        data.EnforceInterface(IFirmwareUpdateServiceStub.descriptor);
                        this.StartFlashing();
                        reply.WriteNoException();
                        return true;
                    }
                case TransactionGetDeviceState:
                    {
                        data.EnforceInterface(IFirmwareUpdateServiceStub.descriptor);
                        bool _result = this.GetDeviceState();
                        reply.WriteNoException();
                        // Booleans travel as ints: true is written as 1 and false as 0.
                        reply.WriteInt(((_result) ? (1) : (0)));
                        return true;
                    }
                case TransactionGetStatus:
                    {
                        data.EnforceInterface(IFirmwareUpdateServiceStub.descriptor);
                        string _result = this.GetStatus();
                        reply.WriteNoException();
                        reply.WriteString(_result);
                        return true;
                    }
                case TransactionGetProgress:
                    {
                        data.EnforceInterface(IFirmwareUpdateServiceStub.descriptor);
                        int _result = this.GetProgress();
                        reply.WriteNoException();
                        reply.WriteInt(_result);
                        return true;
                    }
                case TransactionGetServiceState:
                    {
                        data.EnforceInterface(IFirmwareUpdateServiceStub.descriptor);
                        int _result = this.GetServiceState();
                        reply.WriteNoException();
                        reply.WriteInt(_result);
                        return true;
                    }
                case TransactionCancelFlashing:
                    {
                        data.EnforceInterface(IFirmwareUpdateServiceStub.descriptor);
                        this.CancelFlashing();
                        reply.WriteNoException();
                        return true;
                    }
            }

            // Codes not listed above, including unknown ones, get Binder's default handling.
            return base.OnTransact(code, data, reply, flags);
        }

        /// <summary>
        /// Client side of the interface. It keeps only the remote binder, so each call obtains and
        /// recycles its own pair of parcels and no state is shared between calls.
        /// </summary>
        public class Proxy : Java.Lang.Object, IFirmwareUpdateService
        {
            private IBinder remote;

            public Proxy(IBinder remote)
                : base()
            {
                this.remote = remote;
            }

            public IBinder AsBinder()
            {
                return this.remote;
            }

            public string GetInterfaceDescriptor()
            {
                return IFirmwareUpdateServiceStub.descriptor;
            }

            /// <summary>
            /// Every proxy method follows the same sequence. It obtains two pooled parcels, writes
            /// the interface token and transacts synchronously with flags 0. ReadException then
            /// rethrows any failure the stub reported, and only after that is the result read. The
            /// finally block returns both parcels to the pool even when Transact or ReadException
            /// throws.
            /// </summary>
            public void StartFlashing()
            {
                Parcel data = Parcel.Obtain();
                Parcel reply = Parcel.Obtain();
                try
                {
                    data.WriteInterfaceToken(IFirmwareUpdateServiceStub.descriptor);
                    this.remote.Transact(IFirmwareUpdateServiceStub.TransactionStartFlashing, data, reply, 0);
                    reply.ReadException();
                }
                finally
                {
                    reply.Recycle();
                    data.Recycle();
                }
            }

            public bool GetDeviceState()
            {
                Parcel data = Parcel.Obtain();
                Parcel reply = Parcel.Obtain();
                bool result = false;
                try
                {
                    data.WriteInterfaceToken(IFirmwareUpdateServiceStub.descriptor);
                    this.remote.Transact(IFirmwareUpdateServiceStub.TransactionGetDeviceState, data, reply, 0);
                    reply.ReadException();
                    // Any nonzero int reads as true. For example, 1 gives true and 0 gives false,
                    // matching how the stub writes the value.
                    result = (0 != reply.ReadInt());
                }
                finally
                {
                    reply.Recycle();
                    data.Recycle();
                }

                return result;
            }

            public string GetStatus()
            {
                Parcel data = Parcel.Obtain();
                Parcel reply = Parcel.Obtain();
                string result = null;
                try
                {
                    data.WriteInterfaceToken(IFirmwareUpdateServiceStub.descriptor);
                    this.remote.Transact(IFirmwareUpdateServiceStub.TransactionGetStatus, data, reply, 0);
                    reply.ReadException();
                    // Whatever string the stub wrote is passed through unchanged, including null.
                    result = reply.ReadString();
                }
                finally
                {
                    reply.Recycle();
                    data.Recycle();
                }

                return result;
            }

            public int GetProgress()
            {
                Parcel data = Parcel.Obtain();
                Parcel reply = Parcel.Obtain();
                int result = 0;
                try
                {
                    data.WriteInterfaceToken(IFirmwareUpdateServiceStub.descriptor);
                    this.remote.Transact(IFirmwareUpdateServiceStub.TransactionGetProgress, data, reply, 0);
                    reply.ReadException();
                    // The int is returned as written by the stub; no range is checked here.
                    result = reply.ReadInt();
                }
                finally
                {
                    reply.Recycle();
                    data.Recycle();
                }

                return result;
            }

            public int GetServiceState()
            {
                Parcel data = Parcel.Obtain();
                Parcel reply = Parcel.Obtain();
                int result = 0;
                try
                {
                    data.WriteInterfaceToken(IFirmwareUpdateServiceStub.descriptor);
                    this.remote.Transact(IFirmwareUpdateServiceStub.TransactionGetServiceState, data, reply, 0);
                    reply.ReadException();
                    result = reply.ReadInt();
                }
                finally
                {
                    reply.Recycle();
                    data.Recycle();
                }

                return result;
            }

            /// <summary>
            /// Like StartFlashing, this call carries no arguments and no result; it can only throw
            /// what ReadException rethrows.
            /// </summary>
            public void CancelFlashing()
            {
                Parcel data = Parcel.Obtain();
                Parcel reply = Parcel.Obtain();
                try
                {
                    data.WriteInterfaceToken(IFirmwareUpdateServiceStub.descriptor);
                    this.remote.Transact(IFirmwareUpdateServiceStub.TransactionCancelFlashing, data, reply, 0);
                    reply.ReadException();
                }
                finally
                {
                    reply.Recycle();
                    data.Recycle();
                }
            }
        }
    }
}
