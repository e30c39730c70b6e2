namespace App.SymbolSelection
{
    /// <summary>
    /// One cached symbol-selection entry; the start, end, title and entry list live in an embedded
    /// SelectionViewModel.CacheData rather than in fields of this class.
    /// </summary>
    internal sealed class CacheItem
    {
        /// <summary>
        /// Shared by all instances and not synchronized, so concurrent access from several threads
        /// needs outside locking.
        /// </summary>
        public static readonly System.Collections.Generic.Dictionary<int, CacheItem> Registry;
        private int id;
        private string name;
        private SelectionViewModel.CacheData data;

        [System.Runtime.CompilerServices.SpecialName]
        public int GetId() { return id; }

        [System.Runtime.CompilerServices.SpecialName]
        public void SetId(int c) { id = c; }

        [System.Runtime.CompilerServices.SpecialName]
        public string GetName() { return name; }

        [System.Runtime.CompilerServices.SpecialName]
        public void SetName(string c) { name = c; }

        [System.Runtime.CompilerServices.SpecialName]
        public int? GetStart() { return data.Ⴈ; }

        [System.Runtime.CompilerServices.SpecialName]
        public void SetStart(int? c) { data.Ⴈ = c; }

        [System.Runtime.CompilerServices.SpecialName]
        public int? GetEnd() { return data.Ⴓ; }

        [System.Runtime.CompilerServices.SpecialName]
        public void SetEnd(int? c) { data.Ⴓ = c; }

        [System.Runtime.CompilerServices.SpecialName]
        public string GetTitle() { return data.Ⴀ; }

        [System.Runtime.CompilerServices.SpecialName]
        public void SetTitle(string c) { data.Ⴀ = c; }

        [System.Runtime.CompilerServices.SpecialName]
        public System.Collections.Generic.List<SelectionViewModel> Entries() { return data.Ⴗ; }

        public CacheItem()
        {
            // The list is created here, so Entries() never returns null for an instance built by
            // this constructor.
            data.Ⴗ = new System.Collections.Generic.List<SelectionViewModel>();
            SetId(0);
            SetName(null);
            // One null serves both start and end, leaving the range unset until a caller assigns
            // it.
            int? c = null;
            SetEnd(c);
            SetStart(c);
            SetTitle(null);
        }

        static CacheItem()
        {
            Registry = new System.Collections.Generic.Dictionary<int, CacheItem>();
        }
    }
}
