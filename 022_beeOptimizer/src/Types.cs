namespace beeOptimizer
{
/// <summary>
/// Leading underscores because C# identifiers cannot start with a digit.
/// </summary>
public enum TabType
{
	Grid,
	_3D,
	_2D
}
public enum SurfaceMode
{
	None = 0,
	Mesh = 1,
	Contour = 2,
	MeshContour = 3,
	Dots = 4
}
public enum BadColorMethod
    {
        ZeroIsBad,
        ZeroIsGood,
        /// <summary>
        /// Zero sarà al centro (nel chart usato il secondo miglior colore)
        /// </summary>
        ZeroIsNeutral
    }
public enum SurfaceColor
    {
        Uniform,
        Zone
    }
	/// <summary>
	/// Explicit numbers keep stored values stable: reordering members changes nothing, but
	/// renumbering one changes how saved settings are read.
	/// </summary>
	public enum Lingua : int
    {
        /// <summary>
        /// Italiano
        /// </summary>
		ITA = 1,
		

        /// <summary>
        /// Inglese americano
        /// </summary>
		ENG = 2,

        /// <summary>
        /// Spagnolo
        /// </summary>
		ESP = 3,

        /// <summary>
        /// Tedesco
        /// </summary>
		DE = 4,

        /// <summary>
        /// Lingua di default del sistema operativo
        /// Il default deve essere per ultimo, poichè enumerate confrontate per valore numerico.
        /// Se mettiamo al primo posto il zero, allora accade che "string.convert(value) = enumDefault"
        /// ottengo sempre TRUE poichè convert di una stringa errata ritorna 0 e Default = 0.
        /// </summary>
		Default = 0
	}
/// <summary>
/// None is the first member, so an unset FillMode field means no fill.
/// </summary>
public enum FillMode
    {
        /// <summary>
        /// Non usare questo tipo di fill
        /// </summary>
        None,
        /// <summary>
        /// Fill di tipo uniform, significa che viene scelto un solo colore
        /// per tutto il range
        /// </summary>
        Uniform,
        /// <summary>
        /// Fill di tipo zone, significa che viene scelto un diverso colore per ogni zona
        /// </summary>
        Zone
    }
/// <summary>
/// None is the first member, so an unset WatermarkType shows no watermark.
/// </summary>
public enum WatermarkType
    { 
    /// <summary>
    /// Non vengono mostrati loghi
    /// </summary>
    None,
    /// <summary>
    /// Viene mostratao il maxValue
    /// </summary>
    MaxValue,
    /// <summary>
    /// viene mostratoo il minValue
    /// </summary>
    MinValue
    }
public enum DoubleToStringNaNSymbol
        {
            /// <summary>
            /// Rappresenta i numeri non a virgola mobile (NaN = Not a Number)
            /// </summary>
            NaN,
            /// <summary>
            /// Sta ad indicare la non applicabilità e non la non esistenza del valore (NA = Not Applicable).
            /// </summary>
            /// <remarks>
            /// Questa opzione è molto utile poichè, non sempre il valore può essere di tipo a virgola mobile.
            /// Un esempio riguarda l'indicatore 'Entropia' che restituisce 2 double ed un valore booleano.
            /// In questi casi non posso avere un <see cref="System.Single.NaN"/> per il valore booleano. </remarks>
            NA
        }
public enum DragMode
    {
        /// <summary>
        /// None is the first member, so an unset DragMode does nothing on drag.
        /// </summary>
        None,
        Rotate,
        Zoom,
        Pan
    }
/// <summary>
/// Receives an internal and an external time estimate together with completion and cancellation
/// flags; GetSincronizationContext returns a SynchronizationContext, the standard means to run the
/// display call on its owning thread.
/// </summary>
public interface IEstimateTimeShower
    {
        void ShowEstimateTime(System.TimeSpan Calculate_EstimateTime_Internal, System.TimeSpan  Calculate_EstimateTime_RTExternal, string OptionalMessage, bool EstimationCompleted, bool EstimationCancelled);
        System.Threading.SynchronizationContext GetSincronizationContext();
    }
}
