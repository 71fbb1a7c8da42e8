/*
 * Shared plumbing for the TCP function blocks. BaseTCP holds an endpoint and a socket, plus two
 * static registries: a SocketTable keyed by socket handle, and a LinkedList of DataServ records
 * that TCP_CONNECT appends to and that TCP_SEND and TCP_RECEIVE search by id. HandleTable maps
 * integer ids to TCPServer objects in a fixed 100-slot array, and TCP_READ searches it. Queue is a
 * ring buffer of QueueItem references. One semaphore guards its indices and a second lets a pop on
 * an empty queue wait for a push. LinkedList treats its first node as a head that carries no data,
 * so the counting and searching methods all start from next.
 */
using System;
using System.Collections.Generic;


namespace PILOT_MT_LIB
{
    public class BaseTCP
    {
        /// <summary>
        /// The TCPServer constructor uses these when host is null or the port lies outside
        /// 1..65534.
        /// </summary>
        public const string DefaultHost = "127.0.0.1";
        public const int DefaultPort = 2404;

        public string host;								                // ip address
        public int port;								                // network port
        public int status;                              //socket status
        public int timeout;

        /// <summary>
        /// TCPClient.Connect assigns this, and TCP_CONNECT later closes the connection through it.
        /// </summary>
        public System.Net.Sockets.Socket Socket = null;
        /// <summary>
        /// Static, so a single table is shared by every BaseTCP and subclass in the process.
        /// </summary>
        public static SocketTable SocketTable = new SocketTable();
        /// <summary>
        /// Process-wide head node. TCP_CONNECT appends one DataServ per connection, and TCP_SEND
        /// and TCP_RECEIVE find it with LinkedList_GetID.
        /// </summary>
        public static LinkedList LinkList = new LinkedList();
    }


    /// <summary>
    /// Registry of TCPServer instances by id in a fixed table of 100 slots. A slot is free while it
    /// is null.
    /// </summary>
    public static class HandleTable
    {
        public static HandleTableItem[] handletypeMT = new HandleTableItem[100] ;
        /// <summary>
        /// Linear scan that returns the first matching slot's server, or null. It does not skip
        /// null slots, so every entry of table must be non-null.
        /// </summary>
        public static TCPServer Help_find_id(HandleTableItem[] table, int id)
        {
            for (int i = 0; i < table.Length; i++)
            {
                if (table[i].key == id)
                {
                    return table[i].value;
                }
            }
            return null;
        }

        /// <summary>
        /// Scans the shared table, skipping empty slots. The first match wins, so if an id is
        /// registered twice, the later entry is never returned.
        /// </summary>
        public static TCPServer Help_find_id(int id)
        {
            for (int i = 0; i < handletypeMT.Length; i++)
            {
                if (handletypeMT[i] != null)
                {
                    if (handletypeMT[i].key == id)
                    {
                        return handletypeMT[i].value;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Fills the first null slot and returns id, or returns 0 when all 100 slots are taken. The
        /// id is not compared with the ids already stored.
        /// </summary>
        public static int Help_set_id(int id, TCPServer value)
        {
            // Servers started in the same scan register at once: the search and the fill share one lock.
            lock (handletypeMT)
                for (int i = 0; i < handletypeMT.Length; i++)
                {
                    if (handletypeMT[i] == null)
                    {
                        handletypeMT[i] = new HandleTableItem();
                        handletypeMT[i].key = id;
                        handletypeMT[i].value = value;
                        return id;
                    }
                }
            return 0;
        }

        /// <summary>
        /// Overwrites the first slot whose key lies strictly between 1000 and 10000 (1001..9999)
        /// and returns id, or returns 0 if no slot qualifies. Every slot must be non-null.
        /// </summary>
        public static int Help_set_id (HandleTableItem [] table, int id, TCPServer value)
        {

            for(int i = 0; i < table.Length; i++)
            {
                if( table[i].key > 1000 && table[i].key < 10000 )
                {
                    table[i].key = id;
                    table[i].value = value;
                    return id;
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns 1000..9999 (upper bound exclusive). Nothing checks the result for uniqueness.
        /// </summary>
        public static int Help_get_id()
        {
            // Random is not thread-safe, so calls are serialized on the shared instance.
            lock (random)
                return random.Next(1000, 10000);
        }
        private static readonly Random random = new Random();
    }

    /// <summary>
    /// Dictionary from a socket's OS handle, as an int, to the socket.
    /// </summary>
    public class SocketTable : Dictionary<int, System.Net.Sockets.Socket>
    {
        /// <summary>
        /// Returns null for an unknown id instead of throwing KeyNotFoundException.
        /// </summary>
        public System.Net.Sockets.Socket GetSocket(int id)
        {
            if (ContainsKey(id))
            {
                return (this[id]);
            }

            return null;
        }
        /// <summary>
        /// The key is Handle.ToInt32(). Returns that key, or 0 when a socket with the same handle
        /// is already stored, in which case the existing entry is kept.
        /// </summary>
        public int SetSocket(System.Net.Sockets.Socket value)
        {
            int id = value.Handle.ToInt32();
            if (!ContainsKey(id))
            {
                this[id] = value;
            }
            else
            {
                id = 0;
            }

            return id;
        }
        public void Remove(int id)
        {
            if (ContainsKey(id))
            {
                base.Remove(id);
            }
        }

    }


    public class HandleTableItem
    {
        public int key;
        public TCPServer value;
    }

    /// <summary>
    /// Per-connection record kept in BaseTCP.LinkList: id is the value TCP_CONNECT publishes as ID,
    /// sDat is the connected socket and linkParent the TCPClient. tokenclose is set when the
    /// connection ends or a send or receive fails, and TCP_CONNECT then tears the connection down.
    /// </summary>
    public class DataServ
    {
        public uint id;
        public System.Net.Sockets.Socket sDat;
        public BaseTCP linkParent;
        public bool tokenclose;
        public int error;
    }

    public class LinkedList
    {

        public Object data;

        public LinkedList next;
        public LinkedList()
        {
            this.data = null;
            this.next = null;
        }

        /// <summary>
        /// Returns the head itself when the list has no elements.
        /// </summary>
        public LinkedList LinkedList_getLastElement()
        {
            LinkedList current = this;
            while (current.next != null)
            {
                current = current.next;
            }
            return current;
        }

        /// <summary>
        /// Walks from list to the end, clearing each node's data reference. Only data is cleared
        /// and the next links stay, and list must be non-null because list.next is read first.
        /// </summary>
        public void LinkedList_destroyDeep(LinkedList list, Object valueDeleteFunction)
        {
            LinkedList nextNode;
            do
            {
                nextNode = list.next;
                if (list.data != null)
                {
                    list.data = null;
                }
                list = null;
                list = nextNode;
            } while (list != null);
        }


        public void LinkedList_destroy(LinkedList list)
        {
            LinkedList_destroyDeep(list, null);
        }

        public void LinkedList_destroyStatic()
        {
            LinkedList nextNode = this;
            do
            {
                nextNode = nextNode.next;
            } while (nextNode != null);
        }

        /// <summary>
        /// Counts the nodes after the head, e.g. a head followed by two nodes gives 2.
        /// </summary>
        public int LinkedList_size()
        {
            LinkedList currentElement = this;
            int size = 0;
            while (currentElement.next != null)
            {
                currentElement = currentElement.next;
                size++;
            }
            return size;
        }
        /// <summary>
        /// Appends after the current last node. It returns that former last node (the head when the
        /// list was empty), not the new node.
        /// </summary>
        public LinkedList LinkedList_add(Object data)
        {
            LinkedList first = this;

            LinkedList new_elem = new LinkedList();
            new_elem.data = data;

            LinkedList last_elem = first.LinkedList_getLastElement();

            last_elem.next = new_elem;
            return last_elem;
        }

        /// <summary>
        /// Compares by reference, because == on Object does not call Equals. The head's data is not
        /// checked.
        /// </summary>
        public bool LinkedList_contains(Object data)
        {
            LinkedList node;
            for (node = this.next; node != null; node = node.next)
            {

                if (node.data == data)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Unlinks the first node whose data is the same reference and returns true, or returns
        /// false if there is none.
        /// </summary>
        public bool LinkedList_remove(Object data)
        {
            LinkedList prev = this;

            LinkedList node;
            for (node = this.next; node != null; node = node.next)
            {
                if (node.data == data)
                {
                    prev.next = node.next;
                    node = null;
                    return true;
                }
                prev = node;
            }
            return false;
        }

        /// <summary>
        /// Inserts right after this node. Called on the head, the item becomes the first element.
        /// </summary>
        public LinkedList LinkedList_insertAfter(Object data)
        {
            LinkedList next = this.LinkedList_getNext();
            LinkedList new_elem = new LinkedList();

            new_elem.data = data;
            new_elem.next = next;
            this.next = new_elem;
            return new_elem;
        }

        public LinkedList LinkedList_getNext()
        {
            return next;
        }

        /// <summary>
        /// The index is 1-based: 1 or less gives the first element and 2 the second. Past the end
        /// it returns null.
        /// </summary>
        public LinkedList LinkedList_get(int index)
        {
            LinkedList elem = this.LinkedList_getNext();
            for (int i = 1; i < index && elem != null; i++)
            {
                elem = elem.LinkedList_getNext();
                if (elem == null)
                {
                    return null;
                }
            }
            return elem;
        }

        public Object LinkedList_getData()
        {
            return data;
        }


        public void LinkedList_printStringList()
        {
            LinkedList currentElement = this;
            int index = 0;
            while ((currentElement = currentElement.LinkedList_getNext()) != null)
            {
                currentElement.data.ToString();
                index++;
            }
        }



        /// <summary>
        /// Every element must hold a DataServ, since the as-cast yields null for other data. The
        /// uint id and the int argument compare as long, so a negative id never matches.
        /// </summary>
        public LinkedList LinkedList_GetID(int id)
        {

            LinkedList currentElement = this;
            while ((currentElement = currentElement.LinkedList_getNext()) != null)
            {
                if( (currentElement.LinkedList_getData() as DataServ).id == id )
                {
                    return currentElement;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Fixed-size ring buffer that keeps one slot empty to tell full from empty, so a queue of
    /// length 3 holds at most 2 items.
    /// </summary>
    public class Queue
    {
        public String name;
        public QueueItem[] data;
        public int length;
        public int count;
        public int next_in, next_out;
        public long timeout;

        /// <summary>
        /// Binary semaphore guarding data, next_in, next_out and count.
        /// </summary>
        public System.Threading.Semaphore mutex;
        public System.Threading.Semaphore items;

        public Queue(int length, String name)
        {
            this.name = name;
            this.length = length;
            this.data = new QueueItem[length];
            this.count = 0;
            this.next_in = 0;
            this.next_out = 0;
            this.timeout = -1;

            mutex = new System.Threading.Semaphore(1, 1);
            // One permit per queued item, at most 2, so a pop on an empty queue waits for a push;
            // Release throws once 2 are outstanding, and queuePush catches that.
            items = new System.Threading.Semaphore(0, 2);
        }
        /// <summary>
        /// Wraps around, e.g. with length 3 the index 2 advances to 0.
        /// </summary>
        public static int queueIncr(Queue queue, int i)
        {
            return (i + 1) % (queue.length);
        }
        public static bool queueIsFull(Queue queue)
        {
            bool temp = (queueIncr(queue, queue.next_in) == queue.next_out);

            if (temp)
            {
                Console.WriteLine("QUEUE is FULL");
            }

            return temp;
        }
        public static bool queueIsEmpty(Queue queue)
        {
            bool temp = (queue.next_in == queue.next_out);
            if (temp)
            {
                Console.WriteLine("QUEUE is Empty");
            }

            return temp;
        }
        /// <summary>
        /// When the queue is full the item is not stored, but a permit is still released. That
        /// release throws once two permits are outstanding, and the exception is caught and logged.
        /// </summary>
        public static void queuePush(Queue queue, QueueItem item)
        {

            if (!queueIsFull(queue))
            {
                queue.mutex.WaitOne();
                if (queue.data[queue.next_in] != null)
                {
                    queue.data[queue.next_in] = new QueueItem();
                }

                queue.data[queue.next_in] = item;
                queue.next_in = queueIncr(queue, queue.next_in);
                queue.count++;
                queue.mutex.Release();
                Console.WriteLine("PUSH queue");
            }
            try
            {
                queue.items.Release();
            }
            catch (Exception e)
            {
                Console.WriteLine("not PUSH");
            }
        }
        /// <summary>
        /// On a non-empty queue it takes the item at next_out. On an empty one it blocks until a
        /// push releases a permit, then returns the next item, or a fresh QueueItem with length 0
        /// and a null payload if the queue is still empty.
        /// </summary>
        public static QueueItem queuePop(Queue queue)
        {
            if (!queueIsEmpty(queue))
            {
                // Takes a permit without waiting, if one is available, to keep the permit count
                // roughly in step with the stored items.
                queue.items.WaitOne(0);

                queue.mutex.WaitOne();
                QueueItem q = queue.data[queue.next_out];
                queue.next_out = Queue.queueIncr(queue, queue.next_out);
                queue.count--;
                queue.mutex.Release();
                return q;
            }
            else
            {


                QueueItem q = new QueueItem();
                try
                {
                    if (queue.items.WaitOne(-1))
                    {
                        if (queueIsEmpty(queue)) { return q; }
                        if (queue.count == 0) { return q; }
                        queue.mutex.WaitOne();
                        q = queue.data[queue.next_out];
                        queue.next_out = Queue.queueIncr(queue, queue.next_out);
                        queue.count--;
                        queue.mutex.Release();
                        Console.WriteLine("POP queue");
                    }
                }
                catch (Exception er)
                {
                    Console.WriteLine("not Pop");
                }
                return q;
            }
        }
        /// <summary>
        /// Resets the indices only. Item references stay in data and any released permits remain.
        /// </summary>
        public static void queueClear(Queue queue)
        {
            {
                queue.count = 0;
                queue.next_in = 0;
                queue.next_out = 0;
            }
        }
    }

    /// <summary>
    /// payload points to length bytes of unmanaged memory. TCP_READ copies the bytes out and then
    /// frees them with FreeHGlobal.
    /// </summary>
    public class QueueItem
    {
        public QueueItem left = null;
        public QueueItem right = null;

        public int length;
        public unsafe byte* payload;
    }





}
