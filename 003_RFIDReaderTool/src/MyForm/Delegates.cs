/*
 * Callback signatures for form updates: adding a device or a tag together with its grid row,
 * adding many tags keyed by string, refreshing state, and passing an optional info message.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using RFIDReaderAPI.Models;

namespace RFIDReaderTool.MyForm
{
   public delegate void AddDevice(Device_Model model, DataGridViewRow dgvr);

   public delegate void AddTag(Tag_Model tag_6C, DataGridViewRow dgvr, bool isNew);

   public delegate void AddTags(Dictionary<string, Tag_Model> newlist);

   public delegate void FlushState();

   public delegate void getInfo(string msg = "");
}
