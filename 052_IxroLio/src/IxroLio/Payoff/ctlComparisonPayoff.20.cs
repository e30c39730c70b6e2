/*
 * Holds part of the nested parameter object behind the comparison payoff control: option values,
 * date ranges, domains, sample arrays, and thread-safe maps from double to double, some grouped
 * per Security. Its properties go through a lock on the instance, while the public dictionary
 * fields are used directly and rely on ConcurrentDictionary for their own thread safety.
 */
using System;
using System.Collections.Concurrent;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using calneVo;
using galdaLio;
using beeUI;

using IxroLio.UI;
using DataFeed;

namespace IxroLio.Payoff
{
	public partial class ctlComparisonPayoff : AbstractPartControl
	{
		private sealed partial class PayoffParameters
		{
			protected double	m_nr_opt_p0;
			protected double	m_nr_opt_dy;
			protected double	m_nr_opt_qty;
			protected double	m_nr_opt_prem;
			protected string	m_nr_opt_desc;
			private string	m_nr_opt_default;
			protected Tuple<double,double>	m_issueDomain;
			protected Tuple<double,double>	m_controlDomain;
			protected double	m_pow;
			protected DateTime	m_expireDate;
			protected DateTime	m_issueDate;
			protected DateTime	m_issueFrom;
			protected DateTime	m_issueAt;
			protected DateTime	m_controlFrom;
			protected DateTime	m_controlDate;
			protected double[]	m_amount_;
			protected double[]	m_premium_;
			protected double[]	m_initial_;
			protected double[]	m_issue_;
			protected double[]	m_control_;
			protected double		m_control_upper;
			protected double		m_control_rudder;
			protected double		m_nr_expireDate;
			protected double		m_nr_issueDate;
			protected double		m_nr_issueFrom;
			protected double		m_nr_issueAt;
			/// <summary>
			/// These public maps are reached without the instance lock, so concurrent access is
			/// guarded only by ConcurrentDictionary itself.
			/// </summary>
			public ConcurrentDictionary<double,double>	m_mcMethod_cdf;
			public ConcurrentDictionary<double,double>	m_method_cdf;
			public ConcurrentDictionary<double,double>	m_optsMethod_cdf;
			public ConcurrentDictionary<double,double>	m_futsMethod_cdf;
			public ConcurrentDictionary<double,double>	m_commonMethod_cdf;
			public ConcurrentDictionary<double,double>	m_issueMethod_cdf;
			public ConcurrentDictionary<double,double>	m_controlMethod_cdf;
			/// <summary>
			/// Each Security key owns a separate inner map, so entries for different securities
			/// never share a dictionary.
			/// </summary>
			public ConcurrentDictionary<Security,ConcurrentDictionary<double,double>>	m_mcMethod_pdf_security;
			public ConcurrentDictionary<Security,ConcurrentDictionary<double,double>>	m_method_pdf_security;
			public ConcurrentDictionary<Security,ConcurrentDictionary<double,double>>	m_optsMethod_pdf_security;
			public ConcurrentDictionary<Security,ConcurrentDictionary<double,double>>	m_futsMethod_pdf_security;
			public ConcurrentDictionary<Security,ConcurrentDictionary<double,double>>	m_commonMethod_pdf_security;

			public double nr_opt_p0
			{
				// The lock makes reading this double atomic with respect to the setter, since C#
				// guarantees atomic access only for types of 32 bits or less and a double is 64
				// bits.
				get { lock( this ) { return this.m_nr_opt_p0; } }
				set { lock( this ) { this.m_nr_opt_p0= value; } }
			}

			public double nr_opt_dy
			{
				get { lock( this ) { return this.m_nr_opt_dy; } }
				set { lock( this ) { this.m_nr_opt_dy= value; } }
			}

			public string nr_opt_desc
			{
				// Only a getter is exposed, so m_nr_opt_desc can be changed only by code inside
				// the class.
				get { lock( this ) { return this.m_nr_opt_desc; } }
			}

			public string nr_opt_default
			{
				get { lock( this ) { return this.m_nr_opt_default; } }
			}
		}
	}
}
