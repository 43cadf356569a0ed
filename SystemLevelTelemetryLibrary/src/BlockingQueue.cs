/*
 * Provides a thread-safe FIFO that producers fill with Enqueue and consumers drain with Dequeue,
 * which blocks until an item arrives. Every access takes a lock on the inner queue, and
 * Monitor.Pulse/Wait on that same object hand items between threads. A shared stopped flag turns
 * most calls into no-ops: Stop sets it and wakes every blocked consumer, and ReStart clears it so
 * normal use resumes. Each method checks the flag once without the lock as a fast exit, then again
 * inside it, because Stop can run in between.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace System_Level_Telemetry_Library
{
    public class BlockingQueue<T>
    {
        private readonly Queue<T> _queue = new Queue<T> { };

        private bool _stopped = false;        
        public bool Enqueue(T item)
        {
            if (_stopped)
            {
                return false;
            }
            lock (_queue)
            {
                if (_stopped)
                {
                    return false;
                }

                _queue.Enqueue(item);
                // Wakes at most one consumer blocked in Dequeue, matching the single item added.
                Monitor.Pulse(_queue);
            }
            return true;
        }


        public T Dequeue()
        {
            if (_stopped)
            {
                return default;
            }

            lock (_queue)
            {
                if (_stopped)
                {
                    return default;
                }

                // A loop, not an if: a woken thread re-checks the count, since a pulse from
                // ReStart or Clear can arrive while the queue is still empty.
                while (_queue.Count == 0)
                {
                    Monitor.Wait(_queue);

                    // Stop's PulseAll lands here; returning default(T), which is null for
                    // reference types, lets the consumer thread leave instead of waiting forever.
                    if (_stopped)
                    {
                        return default;
                    }
                }

                return _queue.Dequeue();
            }
        }


        public T Peek()
        {
            if (_stopped)
            {
                return default;
            }

            lock (_queue)
            {
                if (_stopped)
                {
                    return default;
                }

                // Unlike Dequeue, this never waits: an empty queue yields default(T) at once.
                while (_queue.Count == 0)
                {
                    return default;
                }

                return _queue.Peek();
            }
        }

 
        public int Count()
        {
            // -1 marks a stopped queue, so callers can tell it apart from an empty one, which
            // gives 0.
            if (_stopped)
            {
                return -1;
            }
            lock (_queue)
            {
                if (_stopped)
                {
                    return -1;
                }
                return _queue.Count<T>();
            }
        }

        /// <summary>
        /// Has no stopped check, so it still copies out pending items after Stop.
        /// </summary>
        public T[] Snapshot()
        {
            lock (_queue)
            {
                return _queue.ToArray<T>();
            }
        }

        public bool Any(Func<T, bool> predicate)
        {
            if (_stopped)
            {
                return false;
            }
            lock (_queue)
            {
                return _queue.Any<T>(predicate);
            }
        }

        public void Stop()
        {
            if (_stopped)
            {
                return;
            }

            lock (_queue)
            {
                if(_stopped)
                {
                    return;
                }
                _stopped = true;
                Monitor.PulseAll(_queue);
            }
        }

        public void ReStart()
        {
            if (!_stopped)
            {
                return;
            }

            lock (_queue)
            {
                if (! _stopped)
                {
                    return;
                }
                _stopped = false;
                Monitor.PulseAll(_queue);
            }
        }

        public bool Clear()
        {
            if (_stopped)
            {
                return false ;
            }

            lock (_queue)
            {
                if (_stopped)
                {
                    return false;
                }
                _queue.Clear();
                _stopped = false;
                Monitor.Pulse(_queue);
            }
            return true;
        }
    }
}
