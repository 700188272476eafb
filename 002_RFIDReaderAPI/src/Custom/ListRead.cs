/*
 * Manages a group of RFID reader connections and reads them one after another on a thread-pool
 * worker. AddSingleReader opens a connection and records its ID in readerIDList. For each reader,
 * dic_ReadANTParam holds a prefix that is prepended to the read parameter. StartRead sets _IsRead
 * and queues a loop that calls GetEPC on one reader at a time while holding _LockStep, then waits
 * before moving to the next. StopRead clears the flag and pulses the lock so a pending wait ends
 * at once. DeleteReader and Release stop and close readers and drop them from both collections;
 * DeleteReader does this only while no loop is running.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using RFIDReaderAPI.Custom;
using RFIDReaderAPI.Interface;

namespace RFIDReaderAPI.Custom
{
    /// <summary>
    /// 多个读卡器单次十次，单个读写器常开
    /// </summary>
    public class ListRead
    {
        /// <summary>
        /// Read by the worker loop both before and after it takes _LockStep, so a StopRead call is
        /// noticed on the next pass.
        /// </summary>
        public bool _IsRead; //标记常开是否继续(常开)
        /// <summary>
        /// Used only by the continuous loop, as the number of milliseconds each reader runs before
        /// StopReader is sent to it.
        /// </summary>
        public int _WaitTime = 300;//每个读写器间隔时间
        public int _MaxReaderCount = 5;//最大同时连接读写器数量
        /// <summary>
        /// Guards each reader step in the worker and serves as the Monitor the worker waits on, so
        /// StopRead can wake it early.
        /// </summary>
        public Object _LockStep = new object();

        public List<string> readerIDList = new List<string>();
        /// <summary>
        /// Keyed by connection ID. Every reader in readerIDList needs an entry before StartRead,
        /// because the loops index this dictionary directly.
        /// </summary>
        public Dictionary<string, string> dic_ReadANTParam = new Dictionary<string, string>();//配置读写器使能天线
        RFID_Option RFID_OPTION = new RFID_Option();
        /// <summary>
        /// 新增读写器（最大五个）
        /// </summary>
        /// <param name="connType"></param>
        /// <param name="connID"></param>
        /// <param name="log"></param>
        /// <returns></returns>
        public bool AddSingleReader(int connType, string connID, IAsynchronousMessage log)
        {
            bool _IsConnect = false;
            try
            {
                // A duplicate ID, or a list already holding _MaxReaderCount readers, returns false
                // without opening any connection.
                if (readerIDList.Count < _MaxReaderCount && !readerIDList.Contains(connID))
                {
                    // An unknown connType leaves _IsConnect false, so nothing is added.
                    switch (connType)
                    {
                        case 0://标准232
                            _IsConnect = RFIDReader.CreateSerialConn(connID, log, null);
                            break;
                        case 1://网口
                            _IsConnect = RFIDReader.CreateTcpConn(connID, log, null);
                            break;
                        case 2://直连485
                            _IsConnect = RFIDReader.Create485Conn(connID, log, null);
                            break;
                        default:
                            break;
                    }
                    // Only a successful connect is recorded, so a failed attempt can be retried
                    // with the same ID.
                    if (_IsConnect)
                    {
                        readerIDList.Add(connID);
                    }
                }
            }
            catch (Exception)
            {
                _IsConnect = false;
            }
            return _IsConnect;
        }

        /// <summary>
        /// 开始读取(多个循环执行)
        /// </summary>
        /// <param name="readType">循环类型，0：单次循环读取；1：不停循环</param>
        /// <param name="readParam">读取参数</param>
        /// <returns></returns>
        public bool StartRead( int readType, string readParam)
        {
            bool _state = false;
            if (readerIDList.Count > 0) 
            {
                // Set before the worker is queued so its first loop check already sees true; an
                // empty list returns false and starts nothing.
                _IsRead = true;
                switch (readType)
                {
                    case 0:
                        StartSingle(readParam);
                        _state = true;
                        break;
                    case 1:
                        StartWhile(readParam);
                        _state = true;
                        break;
                    default:
                        break;
                }
            }
           return _state;
        }

        /// <summary>
        /// 多个进行一次推送
        /// </summary>
        /// <param name="readParam"></param>
        private void StartSingle(string readParam)
        {
            try
            {
                ThreadPool.QueueUserWorkItem(o =>
                {
                    int _i = 0;
                    while (_IsRead)
                    {
                        lock (_LockStep)
                        {
                            // StopRead may have run since the loop's check; the list may then be
                            // emptied by Release or DeleteReader.
                            if (!_IsRead) break;
                            // The round-robin index wraps back to 0 after the last reader. With
                            // three readers it runs 0, 1, 2, 0.
                            RFID_OPTION.GetEPC(readerIDList[_i], dic_ReadANTParam[readerIDList[_i]] + readParam);
                            if (_i + 1 >= readerIDList.Count)
                            {
                                _i = 0;
                            }
                            else
                            {
                                _i++;
                            }
                            // Waiting releases _LockStep, so StopRead can take the lock and pulse.
                            // Without a pulse the next reader starts after 5000 ms.
                            Monitor.Wait(_LockStep, 5000);
                        }
                    }
                });
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 多个循环，然后停止
        /// </summary>
        /// <param name="readParam"></param>
        private void StartWhile(string readParam)
        {
            try
            {
                ThreadPool.QueueUserWorkItem(o =>
                {
                    // _index remembers which reader was just started, because _i has already moved
                    // on by the time that reader is stopped.
                    int _i = 0;
                    string _index = "";//上一个读写器的编号
                    while (_IsRead)
                    {
                        lock (_LockStep)
                        {
                            // StopRead may have run since the loop's check; the list may then be
                            // emptied by Release or DeleteReader.
                            if (!_IsRead) break;
                            RFID_OPTION.GetEPC(readerIDList[_i], dic_ReadANTParam[readerIDList[_i]] + readParam);
                            _index = readerIDList[_i];
                            if (_i + 1 >= readerIDList.Count)
                            {
                                _i = 0;
                            }
                            else
                            {
                                _i++;
                            }
                            // The reader runs for _WaitTime ms, or less if StopRead pulses, and is
                            // then stopped before the next pass starts another. Only one reader is
                            // active at a time.
                            Monitor.Wait(_LockStep, _WaitTime);
                            //停止当前读写器
                            RFID_OPTION.StopReader(_index);
                        }
                    }
                });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 停止当前的读卡器命令
        /// 此时的命令仅仅为常开命令
        /// </summary>
        public void StopRead()
        {
            try
            {
                // Cleared before the lock is taken, so a worker that wakes from the pulse sees
                // false at its check inside the lock and leaves.
                _IsRead = false;
                lock (_LockStep)
                {
                    Monitor.PulseAll(_LockStep);
                }
               
            }
            catch (Exception)
            {
            }

        }

       

        /// <summary>
        /// 删除某一读写器
        /// </summary>
        /// <param name="connID">读写器编号</param>
        /// <returns></returns>
        public bool DeleteReader(string connID)
        {
            bool _delete = false;
            try
            {
                // Refused while a loop is running, because the worker indexes readerIDList and
                // removing an entry could leave its index out of range.
                if (readerIDList.Contains(connID) && !_IsRead)//当读写器存在，tag标记为false时删除
                {
                    RFID_OPTION.StopReader(connID);//若读写器正在读取，停止读取
                    RFIDReader.CloseConn(connID);//关闭连接
                    readerIDList.Remove(connID);//list删除
                    dic_ReadANTParam.Remove(connID);//删除对应的读取天线
                    _delete = true;
                }
            }
            catch (Exception)
            {
                _delete = false;
            }
            return _delete;
        }

        /// <summary>
        /// 释放资源或者退出软件时，调用
        /// </summary>
        public void Release()
        {
            try
            {
                if (readerIDList.Count > 0)
                {
                    if (_IsRead)//停止可能执行的单次读取或者常开命令，确保无任何命令执行
                    {
                        StopRead();
                    }

                    // The loop walks a copy, because Remove changes readerIDList while it is being
                    // iterated. StopRead above has already ended any loop.
                    foreach (string id in readerIDList.ToArray())//所有读写器停止读取、关闭连接
                    {
                        RFID_OPTION.StopReader(id);
                        RFIDReader.CloseConn(id);
                        readerIDList.Remove(id);//list删除
                        dic_ReadANTParam.Remove(id);//删除对应的读取天线
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
