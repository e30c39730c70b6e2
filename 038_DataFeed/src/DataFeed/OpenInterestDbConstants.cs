/*
 * Holds the SQL text that creates the options and acquisition_parameters tables, plus a shared
 * byte buffer; because each statement uses IF NOT EXISTS, running it again leaves an existing
 * table as it is.
 */
using System;

namespace DataFeed
{
    public static class OpenInterestDbConstants
    {
		/// <summary>
		/// The composite primary key allows one row per contract (tradingClass, expiry, strike,
		/// series); quotes and greeks may stay NULL.
		/// </summary>
		public const String SqlCreateOptionsTable = 
@"CREATE TABLE IF NOT EXISTS options (
	tradingClass VARCHAR(32) NOT NULL,  
    expiry INT NOT NULL, 
	strike REAL NOT NULL,  
	series CHAR NOT NULL,
    multiplier DOUBLE NOT NULL DEFAULT 1.0, 
	bid REAL DEFAULT NULL, 
	ask REAL DEFAULT NULL, 
	last REAL DEFAULT NULL, 
	acquisitionDateTime INT NOT NULL, 
	underlyingNetPrice REAL NOT NULL, 
	openInterest REAL DEFAULT NULL, 
	impliedVolatility REAL DEFAULT NULL, 
	delta REAL DEFAULT NULL, 
	theta REAL DEFAULT NULL, 
	vega REAL DEFAULT NULL, 
	rho REAL DEFAULT NULL, 
	gamma REAL DEFAULT NULL, 
	vanna REAL DEFAULT NULL, 
	charm REAL DEFAULT NULL, 
	speed REAL DEFAULT NULL, 
	zomma REAL DEFAULT NULL, 
	color REAL DEFAULT NULL, 
	veta REAL DEFAULT NULL, 
	vomma REAL DEFAULT NULL, 
	ultima REAL DEFAULT NULL,
    deltaPercent REAL DEFAULT NULL, 
    thetaPercent REAL DEFAULT NULL, 
    vegaPercent REAL DEFAULT NULL, 
    rhoPercent REAL DEFAULT NULL, 
    gammaPercent REAL DEFAULT NULL,
    base_volatility REAL DEFAULT NULL,
	PRIMARY KEY (tradingClass, expiry, strike, series) 
);";
		/// <summary>
		/// With no key, repeated acquisition_time values can coexist.
		/// </summary>
		public const String SqlCreateAcquisitionParametersTable = 
@"CREATE TABLE IF NOT EXISTS acquisition_parameters (
    acquisition_time INT NOT NULL, 
    acquisition_price REAL NOT NULL
);";
		/// <summary>
		/// Shared static array, null until some code assigns it.
		/// </summary>
		internal static byte[] DatabaseBuffer;
    }
}
