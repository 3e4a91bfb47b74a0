using System.Collections.Generic;

namespace TelneTro.Data.MonsterProto
{
    /// <summary>
    /// A row of the UI model table: which model a UI frame shows, its size in tenths of the frame
    /// height, where its holder sits and how it is turned, and whether dragging is off (nDrag).
    /// </summary>
    public class UIModelProto
    {
        public static Dictionary<uint, UIModelProto> mTemplateList = new Dictionary<uint, UIModelProto>();

        public uint id;
        public uint nModelId;
        public int nModelSize;
        public int nDrag;
        public int nDevX;
        public int nDevY;
        public int nDevZ;
        public int nRotX;
        public int nRotY;
        public int nRotZ;

        public UIModelProto()
        {
        }

        /// <summary>A row for a model the table does not list: the model itself, in place, unturned.</summary>
        public UIModelProto(uint modelId)
        {
            id = modelId;
            nModelId = modelId;
        }

        public static UIModelProto GetEntry(uint id)
        {
            UIModelProto proto;
            return mTemplateList.TryGetValue(id, out proto) ? proto : null;
        }
    }
}
