/*
 * Provides wrappers that let several threads read, replace, compare-and-swap and poll a single
 * value. The generic wrapper guards its field with a private monitor object, while the bool, long
 * and double wrappers use Interlocked operations on a 64-bit field instead. Each wrapper has the
 * same shape: a Value property, Set returning the previous value, TestAndSet returning whether the
 * swap happened, and WaitFor, which polls Value with sleeps until it matches or a timeout in
 * milliseconds passes. No wrapper signals waiters, so WaitFor only notices a change at its next
 * poll.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Threading;

namespace calneVo
{
    /// <summary>
    /// Apart from the constructor, which runs before the object is shared, each member reads or
    /// writes m_value only while holding locker, so a check followed by a write can never
    /// interleave with another thread's access.
    /// </summary>
    public class ThreadSafeObject<T>
    {
        /// <summary>
        /// Protected, so a derived type that touches it directly must take locker itself to keep
        /// that rule.
        /// </summary>
        protected T m_value;

        public virtual T Value
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get
            {
                lock (locker)
                {
                    return m_value;
                }
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            set
            {
                lock (locker)
                {
                    m_value = value;
                }
            }
        }

        private void ProtoBeforeDeserialization()
        {
            locker = new object();
        }

        /// <summary>
        /// locker is NonSerialized, and deserialization through these callbacks does not run field
        /// initializers, so without recreating it here the first lock statement would throw on a
        /// null lock object.
        /// </summary>
        [OnDeserializing]
        private void OnDeserializing(StreamingContext sc)
        {
            ProtoBeforeDeserialization();
        }

        [OnDeserialized]
        private void OnDeserialized(StreamingContext sc)
        {
        }

        [NonSerialized]
        protected object locker = new object();

        //constructors
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public ThreadSafeObject()
        {
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public ThreadSafeObject(T value)
        {
            m_value = value;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override string ToString()
        {
            // Reads through Value, so the text comes from a value taken under the lock.
            return Value.ToString();
        }

        /// <summary>
        /// Uses the static object.Equals, so two nulls count as equal: a null value checked against
        /// null is replaced and the method returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool TestAndSet(T checkValue, T newValue)
        {
            var result = false;

            lock (locker)
            {
                if (Equals(m_value, checkValue))
                {
                    m_value = newValue;
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Both functions run while the lock is held, so other threads' reads and writes wait until
        /// they return; setFunction is called only when checkFunction accepted the same value.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool TestAndSet(Func<T, bool> checkFunction, Func<T, T> setFunction)
        {
            // A missing function makes the call a no-op that reports failure rather than throwing.
            if (checkFunction == null || setFunction == null)
                return false;

            var result = false;
            lock (locker)
            {
                if (checkFunction(m_value))
                {
                    result = true;
                    m_value = setFunction(m_value);
                }
            }

            return result;
        }

        /// <summary>
        /// Read and write happen under one lock, so the returned previous value is exactly the one
        /// overwritten.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public T Set(T newValue)
        {
            lock (locker)
            {
                var result = m_value;
                m_value = newValue;
                return result;
            }
        }

        public bool WaitFor(T checkValue, int timeout, int sleepInterval = 10)
        {
            // Elapsed time is an int difference and can never exceed Int32.MaxValue, so a negative
            // timeout means waiting with no limit.
            if (timeout < 0)
                timeout = Int32.MaxValue;
            
            if (sleepInterval < 1)
                sleepInterval = 10;

            var result = false;

            var start = Environment.TickCount;

            while (true)
            {
                // The lock covers only the comparison; sleeping outside it lets writers change the
                // value between polls.
                lock (locker)
                {
                    //wait for (m_value == checkValue)
                    if (Equals(m_value, checkValue))
                    {
                        result = true;
                        break;
                    }
                }

                // The int subtraction stays correct when TickCount wraps around. The comparison is
                // strict, so a timeout of 0 still checks once, and a call can run up to one sleep
                // interval past the timeout.
                if (Environment.TickCount - start > timeout)
                    return false;

                System.Threading.Thread.Sleep(sleepInterval);
            }

            return result;
        }
    }


    /// <summary>
    /// Stores the flag as a long of 1 or 0 because Interlocked has no bool overloads.
    /// </summary>
    public class ThreadSafeBool
    {
        protected long m_value;

        public virtual bool Value
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get
            {
                // Any nonzero value reads as true.
                return Interlocked.Read(ref m_value) != 0;
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            set
            {
                Interlocked.Exchange(ref m_value, value ? 1 : 0);
            }
        }


        //constructors
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public ThreadSafeBool()
        {
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public ThreadSafeBool(bool value)
        {
            Value = value;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override string ToString()
        {
            return Value.ToString();
        }

   
        /// <summary>
        /// CompareExchange returns the value it found, so equality with check means the swap took
        /// place. Example: stored 0, checkValue false, newValue true gives back 0, which equals
        /// check, so the result is true and the field becomes 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool TestAndSet(bool checkValue, bool newValue)
        {
            long check = checkValue ? 1 : 0,
                 newval = newValue ? 1 : 0;

            return Interlocked.CompareExchange(ref m_value, newval, check) == check;
        }


        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool Set(bool newValue)
        {
            // The previous state is returned, so exactly one of several threads calling Set(true)
            // on a false flag sees false.
            long newval = newValue ? 1 : 0;
            var old = Interlocked.Exchange(ref m_value, newval);
            return old != 0;
        }


        public bool WaitFor(bool checkValue, int timeout, int sleepInterval = 10)
        {
            if (timeout < 0)
                timeout = Int32.MaxValue;
            
            if (sleepInterval < 1)
                sleepInterval = 10;

            var start = Environment.TickCount;
            // Each poll reads atomically; the loop exits as soon as one read matches.
            while (Value != checkValue)
            {
                //wait for (m_value == checkValue)
                if (Environment.TickCount - start > timeout)
                {
                    return false;
                }
                System.Threading.Thread.Sleep(sleepInterval);
            }
            return true;
        }
    }

    /// <summary>
    /// Interlocked calls make each 64-bit read, write and update atomic even in 32-bit processes,
    /// where plain long access is not.
    /// </summary>
    public class ThreadSafeLong
    {
        protected long m_value;

        public virtual long Value
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get
            {
                return Interlocked.Read(ref m_value);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            set
            {
                Interlocked.Exchange(ref m_value, value);
            }
        }

        //constructors
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public ThreadSafeLong()
        {
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public ThreadSafeLong(long value)
        {
            Value = value;
        }


        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override string ToString()
        {
            return Value.ToString();
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool TestAndSet(long checkValue, long newValue)
        {
            return Interlocked.CompareExchange(ref m_value, newValue, checkValue) == checkValue;
        }


        /// <summary>
        /// Succeeds only when the current value equals checkValue. Example: checkValue 5 with
        /// stored 5 leaves 6 and returns true; with stored 7 nothing changes and it returns false.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool TestAndIncrement(long checkValue)
        {
            long newValue = checkValue + 1;
            return TestAndSet(checkValue, newValue);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool TestAndDecrement(long checkValue)
        {
            var nv = checkValue - 1;
            return TestAndSet(checkValue, nv);
        }

        /// <summary>
        /// Returns the new value; Interlocked.Increment wraps from long.MaxValue to long.MinValue
        /// instead of throwing.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public long Increment()
        {
            return Interlocked.Increment(ref m_value);
        }


        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public long Decrement()
        {
            return Interlocked.Decrement(ref m_value);
        }

        /// <summary>
        /// Returns the value that was replaced, not newValue.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public long Set(long newValue)
        {
            return Interlocked.Exchange(ref m_value, newValue);
        }


        public bool WaitFor(long checkValue, int timeout, int sleepInterval = 10)
        {
            if (timeout < 0)
                timeout = Int32.MaxValue;
            
            if (sleepInterval < 1)
                sleepInterval = 10;

            var start = Environment.TickCount;
            while (Value != checkValue)
            {
                //wait for (m_value == checkValue)
                if (Environment.TickCount - start > timeout)
                {
                    return false;
                }
                System.Threading.Thread.Sleep(sleepInterval);
            }
            return true;
        }
    }


    /// <summary>
    /// Uses Interlocked on the double field so reads and writes cannot tear on 32-bit processes.
    /// </summary>
    public class ThreadSafeDouble
    {
        protected double m_value;

        public virtual double Value
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get
            {
                // A compare-exchange that never changes the field performs an atomic 64-bit read,
                // which plain double reads do not guarantee on 32-bit processes.
                return Interlocked.CompareExchange(ref m_value, 0d, 0d);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            set
            {
                Interlocked.Exchange(ref m_value, value);
            }
        }

        //constructors
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public ThreadSafeDouble()
        {
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public ThreadSafeDouble(double value)
        {
            Value = value;
        }


        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override string ToString()
        {
            return Value.ToString();
        }


        /// <summary>
        /// The exchange itself happens only on exact equality; the returned original is then
        /// compared to checkValue. Example: stored 2.0, check 2.0, new 3.0 returns 2.0, the
        /// difference 0 is below double.Epsilon, so the result is true and the field holds 3.0.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool TestAndSet(double checkValue, double newValue)
        {
            return Math.Abs(Interlocked.CompareExchange(ref m_value, newValue, checkValue) - checkValue) 
                             < double.Epsilon;                      
        }


        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public double Set(double newValue)
        {
            return Interlocked.Exchange(ref m_value, newValue);
        }


        public bool WaitFor(double checkValue, int timeout, int sleepInterval = 10)
        {
            if (timeout < 0)
                timeout = Int32.MaxValue;
            
            if (sleepInterval < 1)
                sleepInterval = 10;

            var start = Environment.TickCount;
            // Loops until the read value differs from checkValue by less than double.Epsilon.
            while (!(Math.Abs(Value - checkValue) < double.Epsilon))
            {
                if (Environment.TickCount - start > timeout)
                {
                    return false;
                }
                System.Threading.Thread.Sleep(sleepInterval);
            }
            return true;
        }
    }
}
