/*
 * Configures an RFID reader connection for one of several work modes by sending three fixed
 * parameter strings in a set order: a base-band setting, an expanded base-band setting and a
 * work-parameter setting. SetModel picks the per-mode method, and those methods differ only in the
 * first two strings; the third, sent by SetWKParam, is the same for every mode. Each device reply
 * is a '|'-separated string whose first field is read as the status code, with 0 meaning success.
 * A failed stage is retried up to two more times, and on final failure the mode method returns 1,
 * 2 or 3 to show which stage failed, and the later stages are not sent.
 */
using System;
using System.Windows.Forms;

namespace RFIDReaderTool.Helper
{
    public class ModelHelper
    {
        /// <summary>
        /// Holds the mode last passed to SetModel; it is assigned before the reader is contacted,
        /// so it keeps the new mode even when configuration fails.
        /// </summary>
        WorkModel nowModel;
        /// <summary>
        /// Connection identifier passed to every reader call; the parameterless constructor leaves
        /// it unset, so it has to be assigned before SetModel is called.
        /// </summary>
        public string ConnID { get; set; }
        /// <summary>
        /// Reader API wrappers: RFID_OPTION carries the two base-band calls, and TEST_OPTION
        /// carries the work-parameter call made by SetWKParam.
        /// </summary>
        RFIDReaderAPI.Test_Option TEST_OPTION = new RFIDReaderAPI.Test_Option();
        RFIDReaderAPI.RFID_Option RFID_OPTION = new RFIDReaderAPI.RFID_Option();
        public ModelHelper(string connId)
        {
            ConnID = connId;
        }
        public ModelHelper()
        {

        }

        /// <summary>
        /// Returns 0 when all three stages succeed, or 1, 2 or 3 when the base-band, expanded
        /// base-band or work-parameter stage still fails after retries. A mode value not handled by
        /// the switch returns -1, and nothing is sent to the reader.
        /// </summary>
        public int SetModel(WorkModel model)
        {
            int rt = -1;
            nowModel = model;
            switch (model)
            {
                case WorkModel.Normal:
                    rt = SetNormal();
                    break;
                case WorkModel.Portal:
                    rt = SetPortal();
                    break;
                case WorkModel.PointOfSale:
                    rt = SetPointOfSale();
                    break;
                case WorkModel.LabelWrite:
                    rt = SetLabelWrite();
                    break;
                case WorkModel.Shelf_filingCabinet:
                    rt = SetShelf_filingCabinet();
                    break;
                case WorkModel.ETC:
                    rt = SetETC();
                    break;
                case WorkModel.ParkingLot:
                    rt = SetParkingLot();
                    break;
            }
            return rt;
        }

        /// <summary>
        /// 设置通常读取方式为5次识别，1ms/次天线，读卡方式自动模式，100ms发射，150ms接收，间隔50ms
        /// </summary>
        private int SetNormal()
        {
            int rt = -1;
          
                 string sendParam = "1,1&2,4&3,1&4,0";//1ms/次天线，读卡方式自动模式，100ms发射，150ms接收，间隔50ms
                string retStr = RFID_OPTION.SetEPCBaseBandParam(ConnID, sendParam);
                // Only the status before the first '|' is used; a reply whose first field is not
                // numeric makes Convert.ToInt32 throw, and nothing in this class catches it.
                rt = Convert.ToInt32(retStr.Split('|')[0]);
                if (rt != 0)
                {
                    // After a failed first try, TryAgainBase replaces rt; if it is still nonzero
                    // (then always 1), the expanded and work-parameter stages are not sent.
                    TryAgainBase(ref rt, sendParam, ref retStr);
                    if (rt != 0)
                    {
                        return rt;
                    }
                }

                 // Expanded base-band values for this mode; the Portal string differs from this
                 // one only in the last digit of the second field.
                 sendParam = "1,00000000&2,0F000401&3,00030014&4,03000000&5,00000000";
                 retStr = RFID_OPTION.SetEPCBaseExpandBandParam(ConnID, sendParam);
                rt = Convert.ToInt32(retStr.Split('|')[0]);
                if (rt != 0)
                {
                   TryAgainBaseExpand(ref rt,sendParam,ref retStr);
                    if (rt != 0)
                    {
                        return rt;
                    }
                }
    
            // The work-parameter stage runs last, and only after both base-band stages returned 0.
            rt = SetWKParam();
            if (rt != 0)
            {
                rt = TryAgainWKparam(rt);
                if (rt != 0)
                    return rt;
            }
           

            // Reached only with rt equal to 0, since every nonzero path has already returned.
            return rt;
        }


        /// <summary>
        /// Makes up to two more SetWKParam attempts and returns 0 on the first success, or 3 if
        /// both fail, whatever status the device gave; the rt argument is overwritten before it is
        /// read.
        /// </summary>
        private int TryAgainWKparam(int rt)
        {
            for (int i = 0; i < 2; i++)//防止405通信没成功
            {
                rt = SetWKParam();
                if (rt == 00)
                    break;
                // This stage's failure code replaces the device's own status. A success on the
                // next pass overwrites it with 0, so device replies of 7 then 0 end with 0.
                rt = 3;
            }
            
            return rt;
        }

        /// <summary>
        /// Re-sends the expanded base-band parameters up to twice, leaving rt at 0 on success or 2
        /// after two failures, with retStr holding the last reply. Unlike TryAgainBase it does not
        /// preset rt, but every pass through the loop assigns it.
        /// </summary>
        private void TryAgainBaseExpand(ref int rt, string sendParam, ref string retStr)
        {
            for (int i = 0; i < 2; i++)//防止405通信没成功
            {
                retStr = RFID_OPTION.SetEPCBaseExpandBandParam(ConnID, sendParam);
                rt = Convert.ToInt32(retStr.Split('|')[0]);
                if (rt == 0)
                    break;
                rt = 2;
            }
          
        }

        /// <summary>
        /// Same retry shape for the base-band call, with 1 as the failure code. A device status of
        /// 5 on both retries therefore reaches the caller as 1, and the raw code is only visible in
        /// retStr.
        /// </summary>
        private void TryAgainBase(ref int rt, string sendParam, ref string retStr)
        {
            rt = 1;
            for (int i = 0; i < 2; i++)//防止405通信没成功
            {
                retStr = RFID_OPTION.SetEPCBaseBandParam(ConnID, sendParam);
                rt = Convert.ToInt32(retStr.Split('|')[0]);
                if (rt == 0)
                    break;
                rt = 1;
            }
          
        }


        /// <summary>
        /// 门禁  5次识别，1ms/次天线，读卡方式自动模式，100ms发射，150ms接收，间隔50ms
        /// </summary>
        /// <returns></returns>
        private int SetPortal()
        {
            int rt = -1;
            
                 // Same base-band string as Normal and PointOfSale; what sets this mode apart is
                 // the expanded string sent next.
                 string sendParam = "1,1&2,4&3,1&4,0";
                string retStr = RFID_OPTION.SetEPCBaseBandParam(ConnID, sendParam);
                rt = Convert.ToInt32(retStr.Split('|')[0]);
                if (rt != 0)
                {
                    TryAgainBase(ref rt, sendParam, ref retStr);
                    if (rt != 0)
                    {
                        return rt;
                    }
                }
                sendParam = "1,00000000&2,0F000400&3,00030014&4,03000000&5,00000000";
                retStr = RFID_OPTION.SetEPCBaseExpandBandParam(ConnID, sendParam);
                rt = Convert.ToInt32(retStr.Split('|')[0]);
                if (rt != 0)
                {
                    TryAgainBaseExpand(ref rt, sendParam, ref retStr);
                    if (rt != 0)
                    {
                        return rt;
                    }
                }
            
            rt = SetWKParam();
            if (rt != 0)
            {
                rt = TryAgainWKparam(rt);
                if (rt != 0)
                    return rt;
            }
            
            return rt;
        }

        /// <summary>
        /// 获取POS时的参数设置
        /// </summary>
        /// <returns></returns>
        private int SetPointOfSale()
        {
            int rt = -1;
            
                string sendParam = "1,1&2,4&3,1&4,0";
                string retStr = RFID_OPTION.SetEPCBaseBandParam(ConnID, sendParam);
                rt = Convert.ToInt32(retStr.Split('|')[0]);
                if (rt != 0)
                {
                    TryAgainBase(ref rt, sendParam, ref retStr);
                    if (rt != 0)
                    {
                        return rt;
                    }
                }
                // Matches Portal's expanded string except in the fourth field.
                sendParam = "1,00000000&2,0F000400&3,00030014&4,0A000000&5,00000000";
                retStr = RFID_OPTION.SetEPCBaseExpandBandParam(ConnID, sendParam);
                rt = Convert.ToInt32(retStr.Split('|')[0]);
                if (rt != 0)
                {
                    TryAgainBaseExpand(ref rt, sendParam, ref retStr);
                    if (rt != 0)
                    {
                        return rt;
                    }
                }
        
            rt = SetWKParam();
            if (rt != 0)
            {
                rt = TryAgainWKparam(rt);
                if (rt != 0)
                    return rt;
            }
           
            return rt;
        }

        /// <summary>
        /// 获取编标签时参数设置
        /// </summary>
        /// <returns></returns>
        private int SetLabelWrite()
        {
            int rt = -1;
            
               // Differs from the Normal base-band string only in the second field.
               string sendParam = "1,1&2,0&3,1&4,0";
                string retStr = RFID_OPTION.SetEPCBaseBandParam(ConnID, sendParam);
                rt = Convert.ToInt32(retStr.Split('|')[0]);
                if (rt != 0)
                {
                    TryAgainBase(ref rt, sendParam, ref retStr);
                    if (rt != 0)
                    {
                        return rt;
                    }
                }
                sendParam = "1,00000000&2,00000400&3,00050032&4,0A000000&5,00000000";
                retStr = RFID_OPTION.SetEPCBaseExpandBandParam(ConnID, sendParam);
                rt = Convert.ToInt32(retStr.Split('|')[0]);
                if (rt != 0)
                {
                    TryAgainBaseExpand(ref rt, sendParam, ref retStr);
                    if (rt != 0)
                    {
                        return rt;
                    }
                }
            
            rt = SetWKParam();
            if (rt != 0)
            {
                rt = TryAgainWKparam(rt);
                if (rt != 0)
                    return rt;
            }
           
            return rt;
        }

        /// <summary>
        /// Shelf_filingCabinet
        /// </summary>
        /// <returns></returns>
        private int SetShelf_filingCabinet()
        {
            int rt = -1;
            
                // The only mode that changes the third base-band field as well as the second.
                string sendParam = "1,1&2,6&3,2&4,0";
                string retStr = RFID_OPTION.SetEPCBaseBandParam(ConnID, sendParam);
                rt = Convert.ToInt32(retStr.Split('|')[0]);
                if (rt != 0)
                {
                    TryAgainBase(ref rt, sendParam, ref retStr);
                    if (rt != 0)
                    {
                        return rt;
                    }
                }
                sendParam = "1,00000000&2,0A000402&3,00030000&4,00000000&5,00000000";
                retStr = RFID_OPTION.SetEPCBaseExpandBandParam(ConnID, sendParam);
                rt = Convert.ToInt32(retStr.Split('|')[0]);
                if (rt != 0)
                {
                    TryAgainBaseExpand(ref rt, sendParam, ref retStr);
                    if (rt != 0)
                    {
                        return rt;
                    }
                }
            
            rt = SetWKParam();
            if (rt != 0)
            {
                rt = TryAgainWKparam(rt);
                if (rt != 0)
                    return rt;
            }
         
            return rt;
        }

        /// <summary>
        /// get the parameter of ETC
        /// </summary>
        /// <returns></returns>
        private int SetETC()
        {
            int rt = -1;
           
               // The only mode whose first base-band field is not 1.
               string sendParam = "1,5&2,1&3,1&4,0";
                string retStr = RFID_OPTION.SetEPCBaseBandParam(ConnID, sendParam);
                rt = Convert.ToInt32(retStr.Split('|')[0]);
                if (rt != 0)
                {
                    TryAgainBase(ref rt, sendParam, ref retStr);
                    if (rt != 0)
                    {
                        return rt;
                    }
                }
                sendParam = "1,00000000&2,01000400&3,0000000A&4,00000000&5,00000000";
                retStr = RFID_OPTION.SetEPCBaseExpandBandParam(ConnID, sendParam);
                rt = Convert.ToInt32(retStr.Split('|')[0]);
                if (rt != 0)
                {
                    TryAgainBaseExpand(ref rt, sendParam, ref retStr);
                    if (rt != 0)
                    {
                        return rt;
                    }
                }
             
            rt = SetWKParam();
            if (rt != 0)
            {
                rt = TryAgainWKparam(rt);
                if (rt != 0)
                    return rt;
            }
            

            return rt;
        }

        /// <summary>
        /// 停车场
        /// </summary>
        /// <returns></returns>
        private int SetParkingLot()
        {
            int rt = -1;
           
               // Same base-band string as ETC apart from the first field.
               string sendParam = "1,1&2,1&3,1&4,0";
                string retStr = RFID_OPTION.SetEPCBaseBandParam(ConnID, sendParam);
                rt = Convert.ToInt32(retStr.Split('|')[0]);
                if (rt != 0)
                {
                    TryAgainBase(ref rt, sendParam, ref retStr);
                    if (rt != 0)
                    {
                        return rt;
                    }
                }
                sendParam = "1,00000000&2,0F000400&3,0003000A&4,0A000000&5,00000000";
                retStr = RFID_OPTION.SetEPCBaseExpandBandParam(ConnID, sendParam);
                rt = Convert.ToInt32(retStr.Split('|')[0]);
                if (rt != 0)
                {
                    TryAgainBaseExpand(ref rt, sendParam, ref retStr);
                    if (rt != 0)
                    {
                        return rt;
                    }
                }
             
            rt = SetWKParam();
            if (rt != 0)
            {
                rt = TryAgainWKparam(rt);
                if (rt != 0)
                    return rt;
            }
            return rt;
        }

        /// <summary>
        /// Sends the same fixed work-parameter string for every mode and returns only the numeric
        /// status before the first '|'; a zero here is what lets the mode methods return 0.
        /// </summary>
        private int SetWKParam()
        {
            int rt = -1;
            string wkSendParam = "0|0|30|45|5|1000";
            string wkRtStr = TEST_OPTION.Set_0101_5C(ConnID, wkSendParam);
            rt = Convert.ToInt32(wkRtStr.Split('|')[0]);
            return rt;
        }
    }

}
