/*
 * Manages an underlying's child instruments. It copies pricing state from one underlying to
 * another, and adds and removes options, futures and forwards. Visible options sit in OptionList
 * and hidden ones in PendingOptions, and ChangeOptionHiddenFlag moves an option into the list that
 * matches its Hidden flag. Each add method points the child at this underlying and its strategy,
 * then marks the strategy changed and fires its simulation-changed event; removals mark it changed
 * only when an item was actually removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataFeed;
using galdaLio.Options;
using galdaLio.Options.FX;
using beeTheoreticals;
using zalneBex;

namespace galdaLio.Underlyings
{
	public partial class Underlying:Security
	{
		/// <summary>
		/// Holds only the target's lock while copying. With deepCopy the bar series and option
		/// chain are cloned; without it both underlyings share the same instances. Any exception is
		/// logged and reported as false, and assignments made before the throw stay in place.
		/// </summary>
		private static bool CopyFrom(Underlying target, Underlying source, bool deepCopy = true)
		{
			try
			{
				lock (target.syncLock)
				{
					if (deepCopy)
					{
						if (source.barSeries == null)
							target.barSeries = null;
						else
							target.barSeries = new BarSerie(source.barSeries, true);

						if (source.optionChain == null)
							target.optionChain = null;
						else
							target.optionChain = new OptionChain(source.optionChain);
					}
					else
					{
						target.barSeries = source.barSeries;
						target.optionChain = source.optionChain;
					}
				    
					target.SetLastUpdate();
					target.HistoricalVolatility2 = source.HistoricalVolatility2;
					target.ReferenceVolatility = source.ReferenceVolatility;
					target.ReferenceRate = source.ReferenceRate;
					target.PricingState.PreviousValue=source.PricingState.PreviousValue;
					// Existing target surfaces are filled in place; a target without surfaces gets
					// a new collection built from the source's.
					if (target.theoreticalSurfaces != null)
						FXOptionEuropeanVanillaPut.CopySurfacesFrom(target.theoreticalSurfaces, source.theoreticalSurfaces, false, '5', 38);
					else
						target.theoreticalSurfaces = new TheoreticalSurfacesCollection(source.theoreticalSurfaces);
					target.Bid = source.Bid;
                    target.Ask = source.Ask;
                    target.Last = source.Last;
	
                    target.ForeignRiskFreeRate = source.ForeignRiskFreeRate;

					// The target's calculator is disposed and rebuilt bound to the target from the
					// source's; if the source has none, the target keeps its own.
					if (source.PutCallParityCalculator != null)
					{
						target.PutCallParityCalculator?.Dispose();
						target.PutCallParityCalculator = null;
            			target.PutCallParityCalculator = new galdaLio.Options.PutCallParity.PutCallParity(target, source.PutCallParityCalculator);
					}

				}

				return true;

			}

			catch (Exception ex)
			{
				zalneBex.Logger.Iceberg.Error(ex);
			}

			return false;
		}




		/// <summary>
		/// opt is passed by ref because it may be replaced by an already stored instance with the
		/// same ID, so the caller ends up holding the stored object. Underlying and Strategy are
		/// set on the passed instance before any replacement.
		/// </summary>
		public virtual bool AddOption(ref Option opt)
    	{
    	    if (opt == null)
		        return false;

		    var id = opt.ID;
            bool hidden = opt.Hidden;

		    opt.Underlying = this;
		    opt.Strategy = m_strategy;



		    if (!hidden)
		    {
		        var f = PendingOptions.FirstOrDefault(t => t.ID == id);
		        if (f is Option)
		            opt = f;

		        // A visible match wins over a pending one. Example: an ID found only in
		        // PendingOptions makes that instance visible and moves it to OptionList; an ID
		        // found in both lists leaves both lists unchanged.
		        var visopt = OptionList.FirstOrDefault(t => t.ID == id);
		        if (visopt != null)
		            opt = visopt;

		        if (f is Option)
		        {
		            if (visopt == null)
		            {
		                opt.Hidden = false;
		                ChangeOptionHiddenFlag(opt);
		            }
		        }
		        else if (visopt == null)
		        {
		            OptionList.Add(opt);
		        }
		    }
		    else
		    {
		        // A hidden option that already exists returns early, so the strategy is neither
		        // marked changed nor notified.
		        var tmpvisopt = OptionList.FirstOrDefault(t => t.ID == id);
		        if (tmpvisopt != null)
		        {
		            opt = tmpvisopt;
		            return true;
		        }

		        var tmphidopt = PendingOptions.FirstOrDefault(t => t.ID == id);
		        if (tmphidopt != null)
		        {
		            opt = tmphidopt;
		            return true;
		        }


		        PendingOptions.Add(opt);

		    }

            if (m_strategy != null)
            {
                m_strategy.Changed = true;

                m_strategy.FireOnSimulationChanged(opt);
            }

		    return true;
    	}
    	
    	/// <summary>
    	/// The list is chosen by the option's Hidden flag. With dispose set, the option is disposed
    	/// even when it was in neither list.
    	/// </summary>
    	public virtual bool RemoveOption( Option opt , bool dispose=true)
    	{
    	    if (opt == null)
		        return false;

            bool ret = false;

		    if (!opt.Hidden)
		    {
		        ret = OptionList.Remove(opt);

		        if (dispose)
		            opt.Dispose();

		        if (ret)
		        {
		            if(m_strategy!=null)
		                m_strategy.Changed = true;
		        }
		    }
		    else
		    {
		        ret = PendingOptions.Remove(opt);

		        if (dispose)
		            opt.Dispose();
		    }

            return  ret;
		}

	    /// <summary>
	    /// Returns false for a null or disposed option or when either list is null. The Contains
	    /// checks keep the option in exactly one of the two lists without duplicates.
	    /// </summary>
	    public virtual bool ChangeOptionHiddenFlag(Option opt)
	    {

	        if (opt == null)
	            return false;

	        if(opt.IsDisposed)
	            return false;

	        if (OptionList == null)
	            return false;

	        if (PendingOptions == null)
	            return false;

	        if (opt.Hidden)
	        {
	            
                if (OptionList.Contains(opt))
                    OptionList.Remove(opt);

	            if (!PendingOptions.Contains(opt))
                    PendingOptions.Add(opt);
	        }
	        else
	        {
                
                if (PendingOptions.Contains(opt))
                    PendingOptions.Remove(opt);

                if (!OptionList.Contains(opt))
                    OptionList.Add(opt);
            }

	        return true;
	    }
		
		public virtual bool AddFuture(UnderlyingFuture f)
		{
		    if (f == null)
		        return false;

		    f.Underlying = this;
		    f.Strategy = m_strategy;

		    // A future already present is not added twice, but the strategy is still marked
		    // changed and notified.
		    if (!Futures2.Contains(f))
                Futures2.Add(f);
            
		    if (m_strategy != null)
		    {
		        m_strategy.Changed = true;
		        m_strategy.FireOnSimulationChanged(f);
		    }

            return true;
		}
		
		public virtual bool RemoveFuture(UnderlyingFuture f , bool dispose=true)
		{
		    if (f == null)
		        return false;

            bool ret = Futures2.Remove(f);

		    if (dispose)
		        f.Dispose();

		    if(ret && m_strategy!=null)
                m_strategy.Changed = true;

            return ret;
		}
	    
	    public virtual bool AddForward( UnderlyingForward f)
		{
		    if (f == null)
		        return false;

            f.Underlying = this;
		    f.Strategy = m_strategy;

            // Forwards2 is created on first use.
            if (Forwards2 == null)
		        Forwards2=new List<UnderlyingForward>();

		    if (!Forwards2.Contains(f))
		        Forwards2.Add(f);
		    
		    if (m_strategy != null)
		    {
		        m_strategy.Changed = true;
		        m_strategy.FireOnSimulationChanged(f);
		    }

            return true;
		}
		
		public virtual bool RemoveForward(  UnderlyingForward f , bool dispose=true)
		{
		    if (f == null)
		        return false;

            if (Forwards2 == null)
		        Forwards2=new List<UnderlyingForward>();

		    bool ret = Forwards2.Remove(f);

		    if (dispose)
		        f.Dispose();

            if(ret && m_strategy!=null)
                m_strategy.Changed = true;

            return ret;
		}
		
		protected override void SetSymbol(SymbolSelection value)
    	{
    	    base.SetSymbol(value);
    	    
    	    // Changing the symbol starts a new download for the updated symbol.
    	    StartDownload();

      	}


	}
}
