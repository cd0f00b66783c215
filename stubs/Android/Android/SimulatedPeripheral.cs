// Stand-in hook (not Android API): simulated BLE peripherals that a host plugs into the Bluetooth stand-in.
using System;
using System.Collections.Generic;
using System.Threading;
using Java.Util;

namespace Android.Bluetooth
{
    /// <summary>Stand-in hook: a simulated BLE peripheral that the Bluetooth stand-in talks to.</summary>
    public abstract class SimulatedPeripheral
    {
        private readonly List<BluetoothGatt> links = new List<BluetoothGatt>();

        protected SimulatedPeripheral(string address, string name)
        {
            this.Address = address;
            this.Name = name;
        }

        public string Address { get; }

        public string Name { get; set; }

        public virtual int Rssi => -60;

        public virtual byte[] ScanRecord => new byte[0];

        /// <summary>False: not seen by scans and connect attempts fail (e.g. while rebooting).</summary>
        public virtual bool Advertising => true;

        public bool IsConnected
        {
            get
            {
                lock (this.links)
                {
                    return this.links.Count > 0;
                }
            }
        }

        /// <summary>CreateBond asks; true: the device becomes Bonded (the adapter keeps the bond).</summary>
        public virtual bool AcceptBond() => true;

        /// <summary>The GATT table; asked each time a client discovers services (the client gets its own copy).</summary>
        public abstract IList<BluetoothGattService> CreateServices();

        /// <summary>A client's read; null answers with a failure status.</summary>
        public abstract byte[] OnRead(UUID service, UUID characteristic);

        /// <summary>A client's write (with or without response); false answers with a failure status.</summary>
        public abstract bool OnWrite(UUID service, UUID characteristic, byte[] value);

        /// <summary>Notifies the clients that enabled notifications on the characteristic, on the Bluetooth thread.</summary>
        protected void Notify(UUID service, UUID characteristic, byte[] value)
        {
            foreach (var gatt in this.Links())
            {
                BluetoothSimulation.Run(() => gatt.Notify(service, characteristic, value));
            }
        }

        /// <summary>Drops every link, as a reboot does: clients get OnConnectionStateChange(Disconnected).</summary>
        protected void DropConnections() => this.DropLinks();

        internal void DropLinks()
        {
            foreach (var gatt in this.Links())
            {
                this.Unlink(gatt);
                BluetoothSimulation.Run(gatt.Drop);
            }
        }

        internal void Link(BluetoothGatt gatt)
        {
            lock (this.links)
            {
                this.links.Add(gatt);
            }
        }

        internal void Unlink(BluetoothGatt gatt)
        {
            lock (this.links)
            {
                this.links.Remove(gatt);
            }
        }

        private BluetoothGatt[] Links()
        {
            lock (this.links)
            {
                return this.links.ToArray();
            }
        }
    }

    /// <summary>Stand-in hook: where a host plugs in simulated peripherals.</summary>
    public static class BluetoothSimulation
    {
        private static readonly List<SimulatedPeripheral> Plugged = new List<SimulatedPeripheral>();
        private static readonly HashSet<string> Bonds = new HashSet<string>();
        private static readonly Queue<Action> Queue = new Queue<Action>();
        private static Thread worker;

        /// <summary>Whether the adapter is on (a host may start with it off and turn it on when the user agrees).</summary>
        public static bool Enabled { get; set; } = true;

        internal static SimulatedPeripheral[] Peripherals
        {
            get
            {
                lock (Plugged)
                {
                    return Plugged.ToArray();
                }
            }
        }

        public static void Plug(SimulatedPeripheral peripheral)
        {
            lock (Plugged)
            {
                Plugged.Add(peripheral);
            }

            BluetoothAdapter.DefaultAdapter.Advertise(peripheral);
        }

        /// <summary>Drops its links and forgets bonds with it.</summary>
        public static void Unplug(SimulatedPeripheral peripheral)
        {
            lock (Plugged)
            {
                Plugged.Remove(peripheral);
            }

            SetBonded(peripheral.Address, false);
            peripheral.DropLinks();
        }

        /// <summary>Unplugs all and forgets all bonds (tests).</summary>
        public static void Reset()
        {
            foreach (var peripheral in Peripherals)
            {
                Unplug(peripheral);
            }

            lock (Bonds)
            {
                Bonds.Clear();
            }

            Enabled = true;
        }

        internal static bool IsBonded(string address)
        {
            lock (Bonds)
            {
                return Bonds.Contains(address);
            }
        }

        /// <summary>Records or forgets a bond (a host restoring the phone's pairings).</summary>
        public static void SetBonded(string address, bool bonded)
        {
            lock (Bonds)
            {
                if (bonded)
                {
                    Bonds.Add(address);
                }
                else
                {
                    Bonds.Remove(address);
                }
            }
        }

        /// <summary>
        /// Queues work on the Bluetooth thread, where peripherals answer and the app's callbacks run in order. If one
        /// blocks (say an awaiting continuation that waits), another thread takes over the queue, as Android's
        /// binder threads do.
        /// </summary>
        internal static void Run(Action action)
        {
            lock (Queue)
            {
                Queue.Enqueue(action);
                if (worker == null)
                {
                    StartWorker();
                }
            }
        }

        private static void StartWorker()
        {
            var thread = new Thread(Work) { Name = "Bluetooth", IsBackground = true };
            worker = thread;
            thread.Start();
        }

        private static void Work()
        {
            while (true)
            {
                Action action;
                lock (Queue)
                {
                    if (worker != Thread.CurrentThread || Queue.Count == 0)
                    {
                        if (worker == Thread.CurrentThread)
                        {
                            worker = null;
                        }

                        return;
                    }

                    action = Queue.Dequeue();
                }

                var handover = new Timer(state => HandOver((Thread)state), Thread.CurrentThread, 200, Timeout.Infinite);
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine("Bluetooth thread: " + e);
                }
                finally
                {
                    handover.Dispose();
                }
            }
        }

        private static void HandOver(Thread blocked)
        {
            lock (Queue)
            {
                if (worker == blocked)
                {
                    StartWorker();
                }
            }
        }
    }
}
