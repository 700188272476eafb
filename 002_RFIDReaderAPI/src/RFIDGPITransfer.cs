/*
 * Turns a reader's tag stream and two GPI inputs into per-passage tag reports filtered by
 * direction, and counts people going in or out. A set*Config call stores the settings in static
 * fields, makes this object the connection's message sink and starts a background polling loop.
 * The reader's callbacks arrive in two places. OutPutTags stamps tags and merges them into
 * t_Tag_Rows under a lock. GPIControlMsg moves the passage state: triggerFlag, intOrOut, the start
 * and end times, and uploadFlag. Every 266 ms the loop reads that shared state, forwards
 * qualifying tags to the stored outer sink and clears the buffer, or abandons a passage that has
 * timed out.
 */
using RFIDReaderAPI.Interface;
using RFIDReaderAPI.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace RFIDReaderAPI
{
    /// <summary>
    /// Settings are static, so every instance shares one mode and one outer sink, while buffers and
    /// passage flags belong to each instance. Mode 0 collects tags only while a passage is open and
    /// flushes them all when it closes. Mode 1 collects continuously and uploads by time windows
    /// around the passage.
    /// </summary>
    public class RFIDGPITransfer : IAsynchronousMessage
    {
        /// <summary>
        /// True while a polling loop runs. close() or a set call with the switch off sets it false,
        /// and the loop exits at its next check.
        /// </summary>
        private bool isListen = false;
        /// <summary>
        /// 上传的flag
        /// </summary>
        private bool uploadFlag = false;
        /// <summary>
        /// 触发开始的flag
        /// </summary>
        private bool triggerFlag = false;
        /// <summary>
        /// 当前方向(0:进入 1:出去)
        /// </summary>
        private int intOrOut;
        /// <summary>
        /// Only used by the set calls, to find the connection whose sink is replaced.
        /// </summary>
        private static string connID = "";
        /// <summary>
        /// gpi触发的AB点类型(0:触发模式 1:常读模式)
        /// </summary>
        private static int gpiType = 0;
        /// <summary>
        /// gpi触发开关
        /// </summary>
        private static bool gpi1Switch = false;
        /// <summary>
        /// gpi触发进入点
        /// </summary>
        private static int gpi1Into = 0;
        /// <summary>
        /// gpi触发出去点
        /// </summary>
        private static int gpi1Out = 0;
        /// <summary>
        /// gpi触发间隔时间
        /// </summary>
        private static int gpi1IntervalTime = 1000;
        /// <summary>
        /// gpi常读模式进入时间
        /// </summary>
        private static int gpi1IntoBufferTime = 1000;
        /// <summary>
        /// gpi常读模式出去时间
        /// </summary>
        private static int gpi1OutBufferTime = 1000;
        /// <summary>
        /// Receives forwarded tags and debug text. It is assigned only when a set call has the
        /// switch on, and both the loop and GPIControlMsg write to it.
        /// </summary>
        private static IAsynchronousMessage log = null;

        /// <summary>
        /// 保存一次触发结果集
        /// </summary>
        private Dictionary<string, Tag_Model> t_Tag_Rows = new Dictionary<string, Tag_Model>();
        /// <summary>
        /// 保存一次触发后的上报数据
        /// </summary>
        private Dictionary<string, Tag_Model> t_TagUpload_Rows = new Dictionary<string, Tag_Model>();
        /// <summary>
        /// 记录开始触发标记的时间
        /// </summary>
        private DateTime triggerStartTime = DateTime.Now;
        /// <summary>
        /// 记录结束触发标记的时间
        /// </summary>
        private DateTime triggerEndTime = DateTime.Now;
        /// <summary>
        /// 时间格式
        /// </summary>
        private string timeFormat = "yyyy.MM.dd HH:mm:ss.fff";

        /// <summary>
        /// gpi进出状态
        /// </summary>
        public static string gpiInorOutStatus = "";
        /// <summary>
        /// 进去人数
        /// </summary>
        public static int personInto = 0;
        /// <summary>
        /// 出去人数
        /// </summary>
        public static int personOut = 0;
        /// <summary>
        /// 设置G14/G18模式的gpi触发配置
        /// </summary>
        /// <param name="connID">连接ID</param>
        /// <param name="gpiSwitch">gpi开关</param>
        /// <param name="gpiInto">gpi进入</param>
        /// <param name="gpiOut">gpi出去</param>
        /// <param name="gpiIntervalTime">gpi间隔时间</param>
        public void setTriggerConfig(string connID, bool gpiSwitch, int gpiInto, int gpiOut, int gpiIntervalTime, IAsynchronousMessage log)
        {
            // These are statics, so a call on any instance changes the mode and settings for all
            // instances.
            RFIDGPITransfer.connID = connID;
            //gpi类型
            RFIDGPITransfer.gpiType = 0;
            RFIDGPITransfer.gpi1Switch = gpiSwitch;
            RFIDGPITransfer.gpi1Into = gpiInto;
            RFIDGPITransfer.gpi1Out = gpiOut;
            RFIDGPITransfer.gpi1IntervalTime = gpiIntervalTime;
            // The outer sink is stored before this object takes over the connection's sink, so
            // callbacks that arrive at once can already forward to it.
            if (RFIDGPITransfer.gpi1Switch)
            {
                RFIDGPITransfer.log = log;
                // Points the connection's log at this object, so tag and GPI callbacks sent
                // through that log reach OutPutTags and GPIControlMsg here.
                RFIDReader.DIC_CONNECT[connID].log = this;
                // If a loop already runs, the queued work item returns at once because isListen is
                // already set.
                triggerWork();
            }
            else
            {
                // Switching off only stops the loop; the connection's log stays pointed at this
                // object.
                isListen = false;
            }
        }
        /// <summary>
        /// 获取G14/G18模式的gpi触发配置
        /// </summary>
        /// <returns></returns>
        public string getTriggerConfig()
        {
            // Pipe-joined as type|switch|into|out|interval, with the bool printed as True or
            // False, e.g. 0|True|0|1|1000.
            string gpiConfig = "";
            gpiConfig += RFIDGPITransfer.gpiType + "|";
            gpiConfig += RFIDGPITransfer.gpi1Switch + "|";
            gpiConfig += RFIDGPITransfer.gpi1Into + "|";
            gpiConfig += RFIDGPITransfer.gpi1Out + "|";
            gpiConfig += RFIDGPITransfer.gpi1IntervalTime;
            return gpiConfig;
        }

        /// <summary>
        /// Mode 1 setup: like setTriggerConfig plus two buffer times in milliseconds. The into
        /// buffer admits tags read up to that long before the start. The out buffer keeps uploading
        /// for that long after the end and rejects tags last read longer than that before it.
        /// </summary>
        public void setKeepConfig(string connID, bool gpiSwitch, int gpiInto, int gpiOut, int gpiIntervalTime,int gpiIntoBufferTime,int gpiOutBufferTime, IAsynchronousMessage log)
        {
            RFIDGPITransfer.connID = connID;
            //gpi类型
            RFIDGPITransfer.gpiType = 1;
            RFIDGPITransfer.gpi1Switch = gpiSwitch;
            RFIDGPITransfer.gpi1Into = gpiInto;
            RFIDGPITransfer.gpi1Out = gpiOut;
            RFIDGPITransfer.gpi1IntervalTime = gpiIntervalTime;
            RFIDGPITransfer.gpi1IntoBufferTime = gpiIntoBufferTime;
            RFIDGPITransfer.gpi1OutBufferTime= gpiOutBufferTime;
            if (RFIDGPITransfer.gpi1Switch)
            {
                RFIDGPITransfer.log = log;
                RFIDReader.DIC_CONNECT[connID].log = this;
                triggerWork();
            }
            else
            {
                isListen = false;
            }
        }


        /// <summary>
        /// Same layout as getTriggerConfig with the into and out buffer times appended, seven
        /// fields in all.
        /// </summary>
        public string getKeepConfig()
        {
            string gpiConfig = "";
            gpiConfig += RFIDGPITransfer.gpiType + "|";
            gpiConfig += RFIDGPITransfer.gpi1Switch + "|";
            gpiConfig += RFIDGPITransfer.gpi1Into + "|";
            gpiConfig += RFIDGPITransfer.gpi1Out + "|";
            gpiConfig += RFIDGPITransfer.gpi1IntervalTime + "|";
            gpiConfig += RFIDGPITransfer.gpi1IntoBufferTime + "|";
            gpiConfig += RFIDGPITransfer.gpi1OutBufferTime;
            return gpiConfig;
        }

        /// <summary>
        /// Stops only the loop; configuration, buffers and the connection's sink are left as they
        /// are.
        /// </summary>
        public void close()
        {
            isListen = false;
        }

        /// <summary>
        /// 触发工作方式
        /// </summary>
        public void triggerWork()
        {
            // Runs on a pool thread so the set call returns at once.
            ThreadPool.QueueUserWorkItem(oo =>
            {
                // A second work item queued while a loop runs leaves here, so one loop serves
                // repeated set calls.
                if (isListen)
                {
                    return;
                }
                isListen = true;

                while (true)
                {
                    if (!isListen)
                    {
                        return;
                    }
                    // Polling period, so timeouts and buffer windows are checked only to within
                    // about 266 ms.
                    Thread.Sleep(266);

                    //触发方式的多线程
                    if (RFIDGPITransfer.gpiType == 0)
                    {
                        // Mode 0 flush: a closed passage forwards each buffered tag once and then
                        // empties the buffer. The lock keeps addTag from changing the dictionary
                        // during the enumeration.
                        if (uploadFlag)
                        {
                            lock (t_Tag_Rows)
                            {
                                foreach (Tag_Model tag in t_Tag_Rows.Values)
                                {
                                    log.OutPutTags(tag);
                                }
                                t_Tag_Rows.Clear();
                            }
                            uploadFlag = false;
                        }

                        if (triggerFlag)
                        {
                            TimeSpan diff = DateTime.Now-triggerStartTime;
                            double diffBo= diff.TotalMilliseconds;
                            // Repeated start pulses refresh triggerStartTime, so the interval
                            // counts from the last pulse. With interval 1000 and a last pulse at
                            // 10.000 s, the first poll after 11.000 s abandons the passage,
                            // dropping its tags without upload and without counting a person.
                            if (diffBo> RFIDGPITransfer.gpi1IntervalTime)
                            {
                                triggerFlag = false;

                                lock (t_Tag_Rows)
                                {
                                    log.WriteDebugMsg("读到标签数量:" + t_Tag_Rows.Count);
                                    t_Tag_Rows.Clear();
                                }
                                log.WriteDebugMsg("超时！当前时间:" + DateTime.Now + ",开始时间：" + triggerStartTime + ",间隔时间：" + RFIDGPITransfer.gpi1IntervalTime);
                                Console.WriteLine("超时");
                                gpiInorOutStatus = "超时";
                            }
                        }
                    }
                    else if (RFIDGPITransfer.gpiType == 1)
                    {
                        if (uploadFlag)
                        {
                            lock (t_Tag_Rows)
                            {
                                //上传缓冲时间过后标记为false
                                TimeSpan diff = DateTime.Now - triggerEndTime;
                                double diffBo = diff.TotalMilliseconds;
                                // The upload stays open for gpi1OutBufferTime after the end pulse,
                                // so tags read just after the passage are still reported on later
                                // polls. Once that time expires, both dictionaries are cleared and
                                // the loop below runs over an empty buffer.
                                if (diffBo < RFIDGPITransfer.gpi1OutBufferTime)
                                {
                                    uploadFlag = true;
                                }
                                else
                                {
                                    uploadFlag = false;
                                    log.WriteDebugMsg("读到标签数量:" + t_Tag_Rows.Count);
                                    t_Tag_Rows.Clear();
                                    t_TagUpload_Rows.Clear();
                                    Console.WriteLine("上报结束");
                                    log.WriteDebugMsg("常读、上报信息结束");
                                }

                                foreach (Tag_Model tag in t_Tag_Rows.Values)
                                {
                                    //满足条件的通知上层应用进行数据处理
                                    TimeSpan diffStart = triggerStartTime - tag.GPIReadTime;
                                    double diffStartBo = diffStart.TotalMilliseconds;
                                    // Accepts tags last read no more than gpi1IntoBufferTime ms
                                    // before the start, or at any time after it, since the
                                    // difference is then negative. With buffer 1000 and a start at
                                    // 5.000 s, a read at 4.500 s passes and one at 3.800 s does
                                    // not.
                                    if (diffStartBo < RFIDGPITransfer.gpi1IntoBufferTime)
                                    {
                                        TimeSpan diffEnd = triggerEndTime - tag.GPIReadTime;
                                        double diffEndBo = diffEnd.TotalMilliseconds;
                                        // Same test at the end: reads after the end always pass,
                                        // and reads more than gpi1OutBufferTime ms before it are
                                        // dropped.
                                        if (diffEndBo < RFIDGPITransfer.gpi1OutBufferTime)
                                        {
                                            string key = (tag.EPC + "|" + tag.TID);
                                            // t_TagUpload_Rows holds the keys already handled in
                                            // this passage, so a tag seen again on later polls
                                            // during the out buffer is not sent twice.
                                            if (!t_TagUpload_Rows.Keys.Contains(key))
                                            {
                                                // The key is recorded even when the direction test
                                                // rejects the tag, so a rejected tag stays rejected
                                                // for the rest of the passage.
                                                t_TagUpload_Rows.Add(key, tag);
                                                //同当前方向的标签才上传
                                                if (intOrOut == tag.GPIInOrOut || tag.GPIReadTime < triggerStartTime)
                                                {
                                                    // Sent when the tag carries the current direction,
                                                    // or when it was read before the start and its label
                                                    // still holds the previous passage's direction.
                                                    log.OutPutTags(tag);
                                                }
                                            }
                                        }
                                    }
                                }
                                // After each poll only newer reads remain to be examined, and the
                                // dedup set filters those.
                                t_Tag_Rows.Clear();
                            }
                        }

                        if (triggerFlag)
                        {
                            TimeSpan diff = DateTime.Now - triggerStartTime;
                            double diffBo = diff.TotalMilliseconds;
                            // Same timeout as mode 0, except that repeated pulses on the same
                            // input do not refresh the start here, so the interval counts from the
                            // first pulse.
                            if (diffBo > RFIDGPITransfer.gpi1IntervalTime)
                            {
                                triggerFlag = false;

                                lock (t_Tag_Rows)
                                {
                                    log.WriteDebugMsg("读到标签数量:" + t_Tag_Rows.Count);
                                    t_Tag_Rows.Clear();
                                }
                                log.WriteDebugMsg("超时！当前时间:" + DateTime.Now + ",开始时间：" + triggerStartTime + ",间隔时间：" + RFIDGPITransfer.gpi1IntervalTime);
                                Console.WriteLine("超时");
                                gpiInorOutStatus = "超时";
                            }
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Debug text from the connection is dropped; this class writes its own through the stored
        /// outer sink.
        /// </summary>
        public void WriteDebugMsg(string msg)
        {
            
        }

        public void WriteLog(string msg)
        {
            
        }

        /// <summary>
        /// Connection open and close notices are ignored, and no state is reset on them.
        /// </summary>
        public void PortConnecting(string connID)
        {
            
        }

        public void PortClosing(string connID)
        {
            
        }

        public void OutPutTags(Tag_Model tag)
        {
            // Stamped on arrival; the mode 1 windows compare this time with the passage start and
            // end.
            tag.GPIReadTime = DateTime.Now;

            if (RFIDGPITransfer.gpiType == 0)
            {
                // Mode 0 keeps only tags read while a passage is open.
                if (triggerFlag)
                {
                    tag.GPIInOrOut = intOrOut;
                    addTag(tag);
                }
            }
            else if (RFIDGPITransfer.gpiType == 1)
            {
                // Mode 1 keeps every tag. Between passages, a tag is labelled with the last
                // passage's direction, which is why the upload also accepts tags read before the
                // start.
                tag.GPIInOrOut = intOrOut;
                addTag(tag);
            }
        }


        private void addTag(Models.Tag_Model tag)
        {
            // Null tags and failed reads (Result not 0) are dropped before any merge.
            if (tag==null||tag.Result != 0)
            {
                return;
            }
            //标签加锁
            lock (t_Tag_Rows)
            {
                //获取唯一键将新的盘点标签添加到全局集合中
                string key = tag.EPC + "|" + tag.TID;
                // The new object takes over the stored counts and then replaces the stored entry.
                // The entry therefore carries the newest read time and direction with running
                // totals; e.g. a stored TotalCount of 3 plus a new 1 gives 4.
                if (t_Tag_Rows.Keys.Contains(key))
                {
                    tag.TotalCount += t_Tag_Rows[key].TotalCount;
                    tag.ANT1_COUNT += t_Tag_Rows[key].ANT1_COUNT;
                    tag.ANT2_COUNT += t_Tag_Rows[key].ANT2_COUNT;
                    tag.ANT3_COUNT += t_Tag_Rows[key].ANT3_COUNT;
                    tag.ANT4_COUNT += t_Tag_Rows[key].ANT4_COUNT;
                    tag.ANT5_COUNT += t_Tag_Rows[key].ANT5_COUNT;
                    tag.ANT6_COUNT += t_Tag_Rows[key].ANT6_COUNT;
                    tag.ANT7_COUNT += t_Tag_Rows[key].ANT7_COUNT;
                    tag.ANT8_COUNT += t_Tag_Rows[key].ANT8_COUNT;
                    tag.ANT9_COUNT += t_Tag_Rows[key].ANT9_COUNT;
                    tag.ANT10_COUNT += t_Tag_Rows[key].ANT10_COUNT;
                    tag.ANT11_COUNT += t_Tag_Rows[key].ANT11_COUNT;
                    tag.ANT12_COUNT += t_Tag_Rows[key].ANT12_COUNT;
                    tag.ANT13_COUNT += t_Tag_Rows[key].ANT13_COUNT;
                    tag.ANT14_COUNT += t_Tag_Rows[key].ANT14_COUNT;
                    tag.ANT15_COUNT += t_Tag_Rows[key].ANT15_COUNT;
                    tag.ANT16_COUNT += t_Tag_Rows[key].ANT16_COUNT;
                    tag.ANT17_COUNT += t_Tag_Rows[key].ANT17_COUNT;
                    tag.ANT18_COUNT += t_Tag_Rows[key].ANT18_COUNT;
                    tag.ANT19_COUNT += t_Tag_Rows[key].ANT19_COUNT;
                    tag.ANT20_COUNT += t_Tag_Rows[key].ANT20_COUNT;
                    tag.ANT21_COUNT += t_Tag_Rows[key].ANT21_COUNT;
                    tag.ANT22_COUNT += t_Tag_Rows[key].ANT22_COUNT;
                    tag.ANT23_COUNT += t_Tag_Rows[key].ANT23_COUNT;
                    tag.ANT24_COUNT += t_Tag_Rows[key].ANT24_COUNT;
                    t_Tag_Rows[key] = tag;
                }
                else
                {
                    t_Tag_Rows.Add(key, tag);
                }
            }
        }

        /// <summary>
        /// Ignored; the loop decides when a passage's tags are forwarded.
        /// </summary>
        public void OutPutTagsOver()
        {
            
        }

        /// <summary>
        /// Drives the passage state from GPI pulses. A start pulse (StartOrStop 0) on the into or
        /// out input opens an incoming (0) or outgoing (1) passage. Closing a passage sets
        /// triggerEndTime, bumps a person counter and raises uploadFlag for the loop. Inputs are
        /// matched as the configured index plus one, e.g. gpi1Into 0 matches GpiIndex 1.
        /// </summary>
        public void GPIControlMsg(GPI_Model gpi_model)
        {
            //触发方式
            if (RFIDGPITransfer.gpiType == 0)
            {
                log.WriteDebugMsg("触发：GGPI" + gpi_model.GpiIndex + ",GGpiEvent:" + gpi_model.GGpiEvent + ",GpiState:" + gpi_model.GpiState + ",triggerFlag:" + triggerFlag + ",uploadFlag:" + uploadFlag);
                //进入开始的标记
                if (gpi_model.StartOrStop == 0 && gpi_model.GpiIndex == (RFIDGPITransfer.gpi1Into + 1))
                {
                    if (!triggerFlag)
                    {
                        TimeSpan diff = DateTime.Now - triggerEndTime;
                        double diffBo = diff.TotalMilliseconds;
                        // A new passage within 2000 ms of the last end is ignored. For example, an
                        // end at 10.0 s blocks starts until 12.0 s. This debounce is fixed and
                        // does not depend on the configured times.
                        if (diffBo < 2000)
                        {
                            return;
                        }

                        log.WriteDebugMsg("进入中");
                        gpiInorOutStatus = "进入中";

                        // Drops tags collected before this passage so it starts empty.
                        t_Tag_Rows.Clear();
                        triggerFlag = true;
                        intOrOut = 0;
                        triggerStartTime = DateTime.Now;
                    }
                    else
                    {
                        // A repeated start pulse on an open passage only restarts the timeout
                        // clock.
                        triggerStartTime = DateTime.Now; ;
                    }
                }
                else if (gpi_model.StartOrStop == 0 && gpi_model.GpiIndex == (RFIDGPITransfer.gpi1Out + 1))
                {
                    if (!triggerFlag)
                    {
                        TimeSpan diff = DateTime.Now - triggerEndTime;
                        double diffBo = diff.TotalMilliseconds;
                        if (diffBo < 2000)
                        {
                            return;
                        }

                        log.WriteDebugMsg("出去中");
                        gpiInorOutStatus = "出去中";

                        t_Tag_Rows.Clear();
                        triggerFlag = true;
                        intOrOut = 1;
                        triggerStartTime = DateTime.Now; ;
                    }
                    else
                    {
                        triggerStartTime = DateTime.Now; ;
                    }
                }
                else if (gpi_model.StartOrStop == 1 && gpi_model.GpiIndex == (RFIDGPITransfer.gpi1Into + 1))
                {
                    //出去结束的标记
                    if (triggerFlag && intOrOut == 1)
                    {
                        // A stop pulse on the into input closes only an outgoing passage; during
                        // an incoming passage it is ignored.
                        log.WriteDebugMsg("出去结束");
                        gpiInorOutStatus = "出去结束";
                        RFIDGPITransfer.personOut++;

                        triggerEndTime = DateTime.Now;
                        triggerFlag = false;
                        // Hands the buffered tags to the loop, which forwards them on its next
                        // poll.
                        uploadFlag = true;
                    }
                }
                else if (gpi_model.StartOrStop == 1 && gpi_model.GpiIndex == (RFIDGPITransfer.gpi1Out + 1))
                {
                    //进入结束的标记
                    if (triggerFlag && intOrOut == 0)
                    {
                        // Mirror case: a stop pulse on the out input closes only an incoming
                        // passage.
                        log.WriteDebugMsg("进入结束");
                        gpiInorOutStatus = "进入结束";
                        RFIDGPITransfer.personInto++;

                        triggerEndTime = DateTime.Now;
                        triggerFlag = false;
                        uploadFlag = true;
                    }
                }
            }
            //常读方式
            else if (RFIDGPITransfer.gpiType == 1)
            {
                // Mode 1 ignores stop pulses. A start pulse on the opposite input closes the
                // passage, and a repeated pulse on the same input changes nothing.
                log.WriteDebugMsg("常读：GGPI" + gpi_model.GpiIndex + ",GGpiEvent:" + gpi_model.GGpiEvent + ",triggerFlag:" + triggerFlag + ",uploadFlag:" + uploadFlag);
                //进入开始的标记
                if (gpi_model.StartOrStop == 0 && gpi_model.GpiIndex == (RFIDGPITransfer.gpi1Into + 1))
                {
                    if (!triggerFlag)
                    {
                        TimeSpan diff = DateTime.Now - triggerEndTime;
                        double diffBo = diff.TotalMilliseconds;
                        if (diffBo < 2000)
                        {
                            return;
                        }

                        log.WriteDebugMsg("进入开始");
                        gpiInorOutStatus = "进入开始";

                        // Resets only the dedup set; t_Tag_Rows keeps earlier reads so that the
                        // into buffer can include them.
                        t_TagUpload_Rows.Clear();
                        triggerFlag = true;
                        intOrOut = 0;
                        triggerStartTime = DateTime.Now;
                    }
                    else
                    {
                        // A start on the into input during an outgoing passage ends it and counts
                        // one person out.
                        if (intOrOut == 1)
                        {
                            log.WriteDebugMsg("出去结束");
                            gpiInorOutStatus = "出去结束";

                            triggerEndTime = DateTime.Now;
                            triggerFlag = false;
                            uploadFlag = true;
                            RFIDGPITransfer.personOut++;
                        }
                    }
                }
                else if (gpi_model.StartOrStop == 0 && gpi_model.GpiIndex == (RFIDGPITransfer.gpi1Out + 1))
                {
                    if (!triggerFlag)
                    {
                        TimeSpan diff = DateTime.Now - triggerEndTime;
                        double diffBo = diff.TotalMilliseconds;
                        if (diffBo < 2000)
                        {
                            return;
                        }

                        log.WriteDebugMsg("出去开始");
                        gpiInorOutStatus = "出去开始";

                        t_TagUpload_Rows.Clear();
                        triggerFlag = true;
                        intOrOut = 1;
                        triggerStartTime = DateTime.Now;
                    }
                    else
                    {
                        // A start on the out input during an incoming passage ends it and counts
                        // one person in.
                        if (intOrOut == 0)
                        {
                            log.WriteDebugMsg("进入结束");
                            gpiInorOutStatus = "进入结束";

                            triggerEndTime = DateTime.Now;
                            triggerFlag = false;
                            uploadFlag = true;
                            RFIDGPITransfer.personInto++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Ignored; only tag and GPI callbacks are used here.
        /// </summary>
        public void EventUpload(CallBackEnum type, object param)
        {
            
        }

        /// <summary>
        /// Camera messages are ignored.
        /// </summary>
        public void CameraMsg(Camera_Model camera_model)
        {
            
        }
    }
}
