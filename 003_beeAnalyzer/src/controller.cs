namespace beeAnalyzer
{
    // The analyzer's UI controller (beeAnalyzerUI creates it with `new controller(this)`); only the
    // members that the built files name are written here.
    public partial class controller
    {
        // the picture a save/close question shows beside its text (the optimizer's analyzer,
        // 022 ResultAnalyzer.ImageType, has the same enum)
        public enum ImageType
        {
            Question = 1,
            Errore = 2,
            Exclamation = 3
        }
    }
}
