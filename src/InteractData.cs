/*
 * Stores a table of interaction rows as a Unity asset and indexes them by id for lookup. Interact
 * is the asset holding the serialized InteractData rows, and each InteractData row keeps its
 * values in private serialized fields behind get/set properties. InteractDatabase points at one
 * Interact asset and copies its rows into a dictionary keyed by Interactid. InitDatabase must run
 * before GetData, GetAllData or CheckContainData, because the dictionary starts empty and is not
 * saved with the asset.
 */
using System.Linq;

namespace Undying
{
    [System.Serializable]
    public class Interact : UnityEngine.ScriptableObject
    {
        /// <summary>
        /// Rows in sheet order; OnEnable replaces a null array with an empty one.
        /// </summary>
        public InteractData[] dataArray;

        #region Excel

        [UnityEngine.HideInInspector, UnityEngine.SerializeField]
        public string SheetName = "";

        [UnityEngine.HideInInspector, UnityEngine.SerializeField]
        public string WorksheetName = "";

        /// <summary>
        /// Runs when the asset loads, so a fresh asset with no rows gives InitDatabase an empty
        /// array to loop over instead of a null that would throw.
        /// </summary>
        private void OnEnable()
        {
            if (this.dataArray == null)
            {
                this.dataArray = new InteractData[0];
            }
        }

        #endregion
    }

    /// <summary>
    /// The setters store values as given, with no checks.
    /// </summary>
    [System.Serializable]
    public class InteractData
    {
        [UnityEngine.SerializeField]
        private Enums.InteractCategory interactcategory;
        [UnityEngine.SerializeField]
        private string interacttype;
        [UnityEngine.SerializeField]
        private string interacttarget;

        #region parameter

        [UnityEngine.SerializeField]
        private string interactid;

        [UnityEngine.SerializeField]
        private string loclizationkey;

        [UnityEngine.SerializeField]
        private float ap;

        [UnityEngine.SerializeField]
        private float seelearn;

        [UnityEngine.SerializeField]
        private float calllearn;

        [UnityEngine.SerializeField]
        private float takepart;

        [UnityEngine.SerializeField]
        private string progresstype;

        [UnityEngine.SerializeField]
        private int interruptable;

        [UnityEngine.SerializeField]
        private string pcmainbutton;

        [UnityEngine.SerializeField]
        private string pcpartnerbutton;

        [UnityEngine.SerializeField]
        private string psmainbutton;

        [UnityEngine.SerializeField]
        private string pspartnerbutton;

        [UnityEngine.SerializeField]
        private string xbmainbutton;

        [UnityEngine.SerializeField]
        private string xbpartnerbutton;

        [UnityEngine.SerializeField]
        private string nsmainbutton;

        [UnityEngine.SerializeField]
        private string nspartnerbutton;

        [UnityEngine.SerializeField]
        private string skilllimit;

        [UnityEngine.SerializeField]
        private string comment;

        #endregion

        public Enums.InteractCategory INTERACTCATEGORY { set => this.interactcategory = value; get => this.interactcategory; }
        public string Interacttype { set => this.interacttype = value; get => this.interacttype; }
        public string Interacttarget { set => this.interacttarget = value; get => this.interacttarget; }

        public string Interactid { set => this.interactid = value; get => this.interactid; }

        public string Loclizationkey { set => this.loclizationkey = value; get => this.loclizationkey; }

        public float Ap { set => this.ap = value; get => this.ap; }

        public float Seelearn { set => this.seelearn = value; get => this.seelearn; }

        public float Calllearn { set => this.calllearn = value; get => this.calllearn; }

        public float Takepart { set => this.takepart = value; get => this.takepart; }

        public string Progresstype { set => this.progresstype = value; get => this.progresstype; }

        public int Interruptable { set => this.interruptable = value; get => this.interruptable; }

        public string Pcmainbutton { set => this.pcmainbutton = value; get => this.pcmainbutton; }

        public string Pcpartnerbutton { set => this.pcpartnerbutton = value; get => this.pcpartnerbutton; }

        public string Psmainbutton { set => this.psmainbutton = value; get => this.psmainbutton; }

        public string Pspartnerbutton { set => this.pspartnerbutton = value; get => this.pspartnerbutton; }

        public string Xbmainbutton { set => this.xbmainbutton = value; get => this.xbmainbutton; }

        public string Xbpartnerbutton { set => this.xbpartnerbutton = value; get => this.xbpartnerbutton; }

        public string Nsmainbutton { set => this.nsmainbutton = value; get => this.nsmainbutton; }

        public string Nspartnerbutton { set => this.nspartnerbutton = value; get => this.nspartnerbutton; }

        public string Skilllimit { set => this.skilllimit = value; get => this.skilllimit; }

        public string Comment { set => this.comment = value; get => this.comment; }
    }

    [UnityEngine.CreateAssetMenu(menuName = "Undying/Database/InteractDatabase")]
    public class InteractDatabase : UnityEngine.ScriptableObject
    {
        [UnityEngine.SerializeField]
        private Interact interact;

        /// <summary>
        /// Built at runtime only; Unity does not serialize it, so it is empty after every load
        /// until InitDatabase runs.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<string, InteractData> _dataDic = new System.Collections.Generic.Dictionary<string, InteractData>();

        public void InitDatabase()
        {
            // Clearing first lets a second call rebuild the index instead of failing on keys left
            // from the previous call.
            this._dataDic.Clear();

            foreach (InteractData data in this.interact.dataArray)
            {
                // Add throws on a repeated or null Interactid. For rows with ids "a", "b", "a",
                // the third row throws, leaving only "a" and "b" indexed with the first "a" row
                // kept. A missing interact reference fails before this loop.
                this._dataDic.Add(data.Interactid, data);
            }
        }

        /// <summary>
        /// Uses the indexer, so a repeated id replaces the earlier row instead of throwing as
        /// InitDatabase does.
        /// </summary>
        private void AddData(InteractData data) => this._dataDic[data.Interactid] = data;

        /// <summary>
        /// Returns null for a null, empty or unknown id, so callers must check the result rather
        /// than catch an exception.
        /// </summary>
        public InteractData GetData(string id)
        {
            if (string.IsNullOrEmpty(id))
            {
                return null;
            }

            if (this._dataDic.TryGetValue(id, out InteractData data))
            {
                return data;
            }

            return null;
        }

        /// <summary>
        /// Builds a new array on each call in the dictionary's order. Changing that array does not
        /// change the index, but its elements are the same row objects the database holds.
        /// </summary>
        public InteractData[] GetAllData() => this._dataDic.Values.ToArray();

        /// <summary>
        /// Unlike GetData, a null id is passed straight to ContainsKey, which throws
        /// ArgumentNullException.
        /// </summary>
        public bool CheckContainData(string id) => this._dataDic.ContainsKey(id);

    }

}
