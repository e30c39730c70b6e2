/*
 * Holds one snapshot of portfolio figures in two forms, asset-currency values and converted
 * values, plus an exchange rate that links them. Each converted getter returns its stored value
 * unless Underlying.IsInvalidNumber rejects it; in that case it multiplies the matching
 * asset-currency value by the exchange rate. The constructor and Clear set every converted value
 * to NaN and the rate to 1, so a fresh or cleared object holds no converted figures of its own.
 * Write and Read move all fields through a binary stream in one fixed order, and Read also accepts
 * older layouts selected by a version number.
 */
using System.Runtime.CompilerServices;

namespace galdaLio
{
    public class PortfolioHistoryData
    {
        /// <summary>
        /// Asset-currency figures kept as plain fields; the remaining asset-currency figures live
        /// in slots 01 to 07 of cashAtAssetCurrency.
        /// </summary>
        private double unrealizedAssetCurrency;
        private double gammaAssetCurrency;
        private double thetaAssetCurrency;
        private double vegaAssetCurrency;
        private double unaccountedAssetCurrency;
        /// <summary>
        /// Multiplier used by every converted getter's fallback. It is 1 after construction or
        /// Clear, so a fallback then returns the asset-currency value unchanged.
        /// </summary>
        private double exchangeRate;
        /// <summary>
        /// Converted figures kept as plain fields; the other converted figures use slots 08 to 13
        /// of cashAtAssetCurrency.
        /// </summary>
        private double mtmBase;
        private double unrealizedUSD;
        private double commitmentUSD;
        private double deltaUSD;
        private double gammaUSD;
        private double rhoUSD;
        /// <summary>
        /// Stands alone: no getter derives it or falls back on it. Write puts it last, and Read
        /// fills it only when the version is above 7.
        /// </summary>
        private double atNowUnAccountedAverage;
        /// <summary>
        /// Slot map: 01 mark-to-market, 02 realized, 03 at-now, 04 commitment, 05 delta, 06 rho, 07
        /// value at risk (all asset currency); 08 realized, 09 at-now, 10 theta, 11 vega, 12
        /// unaccounted, 13 value at risk (converted).
        /// </summary>
        private FXOptionBinaryPut.PricingBlock cashAtAssetCurrency;

        /// <summary>
        /// Slot01 is also the source for the MarkToMarket fallback, so changing it changes
        /// MarkToMarket whenever mtmBase is rejected.
        /// </summary>
        public double MarkToMarket_AssetCurrency
        {
            get
            {
                return cashAtAssetCurrency.Slot01;
            }
            set
            {
                cashAtAssetCurrency.Slot01 = value;
            }
        }

        public double UnRealized_AssetCurrency
        {
            get
            {
                return unrealizedAssetCurrency;
            }
            set
            {
                unrealizedAssetCurrency = value;
            }
        }

        public double Realized_AssetCurrency
        {
            get
            {
                return cashAtAssetCurrency.Slot02;
            }
            set
            {
                cashAtAssetCurrency.Slot02 = value;
            }
        }

        public double AtNow_AssetCurrency
        {
            get
            {
                return cashAtAssetCurrency.Slot03;
            }
            set
            {
                cashAtAssetCurrency.Slot03 = value;
            }
        }

        public double Commitment_AssetCurrency
        {
            get
            {
                return cashAtAssetCurrency.Slot04;
            }
            set
            {
                cashAtAssetCurrency.Slot04 = value;
            }
        }

        public double Delta_AssetCurrency
        {
            get
            {
                return cashAtAssetCurrency.Slot05;
            }
            set
            {
                cashAtAssetCurrency.Slot05 = value;
            }
        }

        public double Gamma_AssetCurrency
        {
            get
            {
                return gammaAssetCurrency;
            }
            set
            {
                gammaAssetCurrency = value;
            }
        }

        public double Theta_AssetCurrency
        {
            get
            {
                return thetaAssetCurrency;
            }
            set
            {
                thetaAssetCurrency = value;
            }
        }

        public double Vega_AssetCurrency
        {
            get
            {
                return vegaAssetCurrency;
            }
            set
            {
                vegaAssetCurrency = value;
            }
        }

        public double Rho_AssetCurrency
        {
            get
            {
                return cashAtAssetCurrency.Slot06;
            }
            set
            {
                cashAtAssetCurrency.Slot06 = value;
            }
        }

        public double UnAccounted_AssetCurrency
        {
            get
            {
                return unaccountedAssetCurrency;
            }
            set
            {
                unaccountedAssetCurrency = value;
            }
        }

        public double ExchangeRate
        {
            get
            {
                return exchangeRate;
            }
            set
            {
                exchangeRate = value;
            }
        }

        /// <summary>
        /// Example: with mtmBase rejected, Slot01 = 200 and exchangeRate = 1.5, the getter returns
        /// 300. Once a value is assigned and accepted, it is returned as is and no longer follows
        /// the rate.
        /// </summary>
        public double MarkToMarket
        {
            get
            {
                // The two integer arguments are passed to IsInvalidNumber as they stand; each
                // converted getter passes its own pair.
                if ( Underlying.IsInvalidNumber( mtmBase, 411, 399 ) )
                    return cashAtAssetCurrency.Slot01 * exchangeRate;

                return mtmBase;
            }
            set
            {
                mtmBase = value;
            }
        }

        public double UnRealized
        {
            get
            {
                if ( Underlying.IsInvalidNumber( unrealizedUSD, 589, 601 ) )
                    return unrealizedAssetCurrency * exchangeRate;

                return unrealizedUSD;
            }
            set
            {
                unrealizedUSD = value;
            }
        }

        /// <summary>
        /// The stored converted value sits in Slot08, while the fallback multiplies Slot02, the
        /// asset-currency realized figure.
        /// </summary>
        public double Realized
        {
            get
            {
                if ( Underlying.IsInvalidNumber( cashAtAssetCurrency.Slot08, 777, 797 ) )
                    return cashAtAssetCurrency.Slot02 * exchangeRate;

                return cashAtAssetCurrency.Slot08;
            }
            set
            {
                cashAtAssetCurrency.Slot08 = value;
            }
        }

        /// <summary>
        /// Stored value in Slot09; fallback from Slot03 times the rate.
        /// </summary>
        public double AtNow
        {
            get
            {
                if ( Underlying.IsInvalidNumber( cashAtAssetCurrency.Slot09, 572, 552 ) )
                    return cashAtAssetCurrency.Slot03 * exchangeRate;

                return cashAtAssetCurrency.Slot09;
            }
            set
            {
                cashAtAssetCurrency.Slot09 = value;
            }
        }

        public double Commitment
        {
            get
            {
                if ( Underlying.IsInvalidNumber( commitmentUSD, 275, 263 ) )
                    return cashAtAssetCurrency.Slot04 * exchangeRate;

                return commitmentUSD;
            }
            set
            {
                commitmentUSD = value;
            }
        }

        public double Delta
        {
            get
            {
                if ( Underlying.IsInvalidNumber( deltaUSD, 816, 804 ) )
                    return cashAtAssetCurrency.Slot05 * exchangeRate;

                return deltaUSD;
            }
            set
            {
                deltaUSD = value;
            }
        }

        /// <summary>
        /// Stored value in gammaUSD; fallback from the gammaAssetCurrency field rather than a slot.
        /// </summary>
        public double Gamma
        {
            get
            {
                if ( Underlying.IsInvalidNumber( gammaUSD, 697, 685 ) )
                    return gammaAssetCurrency * exchangeRate;

                return gammaUSD;
            }
            set
            {
                gammaUSD = value;
            }
        }

        /// <summary>
        /// Mixed storage: the converted value is read from Slot10, but the fallback uses the
        /// thetaAssetCurrency field, not a slot.
        /// </summary>
        public double Theta
        {
            get
            {
                if ( Underlying.IsInvalidNumber( cashAtAssetCurrency.Slot10, 815, 827 ) )
                    return thetaAssetCurrency * exchangeRate;

                return cashAtAssetCurrency.Slot10;
            }
            set
            {
                cashAtAssetCurrency.Slot10 = value;
            }
        }

        /// <summary>
        /// Same pattern as Theta: stored value in Slot11, fallback from the vegaAssetCurrency
        /// field.
        /// </summary>
        public double Vega
        {
            get
            {
                if ( Underlying.IsInvalidNumber( cashAtAssetCurrency.Slot11, 294, 306 ) )
                    return vegaAssetCurrency * exchangeRate;

                return cashAtAssetCurrency.Slot11;
            }
            set
            {
                cashAtAssetCurrency.Slot11 = value;
            }
        }

        public double Rho
        {
            get
            {
                if ( Underlying.IsInvalidNumber( rhoUSD, 464, 452 ) )
                    return cashAtAssetCurrency.Slot06 * exchangeRate;

                return rhoUSD;
            }
            set
            {
                rhoUSD = value;
            }
        }

        /// <summary>
        /// Stored value in Slot12; fallback from the unaccountedAssetCurrency field times the rate.
        /// </summary>
        public double UnAccounted
        {
            get
            {
                if ( Underlying.IsInvalidNumber( cashAtAssetCurrency.Slot12, 561, 549 ) )
                    return unaccountedAssetCurrency * exchangeRate;

                return cashAtAssetCurrency.Slot12;
            }
            set
            {
                cashAtAssetCurrency.Slot12 = value;
            }
        }

        public double ValueAtRisk_AssetCurrency
        {
            get
            {
                return cashAtAssetCurrency.Slot07;
            }
            set
            {
                cashAtAssetCurrency.Slot07 = value;
            }
        }

        /// <summary>
        /// Stored value in Slot13; fallback from Slot07, the asset-currency value at risk.
        /// </summary>
        public double ValueAtRisk
        {
            get
            {
                if ( Underlying.IsInvalidNumber( cashAtAssetCurrency.Slot13, 908, 920 ) )
                    return cashAtAssetCurrency.Slot07 * exchangeRate;

                return cashAtAssetCurrency.Slot13;
            }
            set
            {
                cashAtAssetCurrency.Slot13 = value;
            }
        }

        /// <summary>
        /// Plain stored value with no conversion and no fallback.
        /// </summary>
        public double AtNowUnAccountedAverage
        {
            get
            {
                return atNowUnAccountedAverage;
            }
            set
            {
                atNowUnAccountedAverage = value;
            }
        }


        /// <summary>
        /// Resets to the same state the constructor builds, except that asset-currency figures are
        /// set explicitly to 0 here.
        /// </summary>
        public void Clear()
        {
            cashAtAssetCurrency.Slot01 = unrealizedAssetCurrency = cashAtAssetCurrency.Slot02 = cashAtAssetCurrency.Slot03 = cashAtAssetCurrency.Slot04 = cashAtAssetCurrency.Slot05 = 0.0;
            gammaAssetCurrency = thetaAssetCurrency = vegaAssetCurrency = cashAtAssetCurrency.Slot06 = unaccountedAssetCurrency = cashAtAssetCurrency.Slot07 = 0.0;
            exchangeRate = 1d;

            // NaN in every converted field puts each converted getter on the IsInvalidNumber path
            // instead of returning a stale stored value.
            mtmBase = unrealizedUSD = cashAtAssetCurrency.Slot08 = cashAtAssetCurrency.Slot09 = commitmentUSD = deltaUSD = gammaUSD = double.NaN;
            cashAtAssetCurrency.Slot10 = cashAtAssetCurrency.Slot11 = rhoUSD = cashAtAssetCurrency.Slot12 = cashAtAssetCurrency.Slot13 = double.NaN;

            // Goes through the property, which only assigns the backing field, so the effect
            // matches a direct field write.
            AtNowUnAccountedAverage = double.NaN;
        }


        /// <summary>
        /// Serializes every field as a double, and Read must consume them in exactly this order. A
        /// null writer makes the call return without writing anything.
        /// </summary>
        [MethodImpl( MethodImplOptions.AggressiveInlining )]
        internal void Write ( System.IO.BinaryWriter binaryWriter )
        {
            if ( binaryWriter == null )
                return;

            // Order: asset-currency figures first (unrealized, commitment, delta, gamma,
            // mark-to-market, at-now, realized, rho, theta, vega, unaccounted), then exchangeRate,
            // then asset value at risk, then the converted block.
            binaryWriter.Write( unrealizedAssetCurrency ); binaryWriter.Write( cashAtAssetCurrency.Slot04 );
            binaryWriter.Write( cashAtAssetCurrency.Slot05 ); binaryWriter.Write( gammaAssetCurrency );
            binaryWriter.Write( cashAtAssetCurrency.Slot01 ); binaryWriter.Write( cashAtAssetCurrency.Slot03 );
            binaryWriter.Write( cashAtAssetCurrency.Slot02 ); binaryWriter.Write( cashAtAssetCurrency.Slot06 );
            binaryWriter.Write( thetaAssetCurrency ); binaryWriter.Write( vegaAssetCurrency );
            binaryWriter.Write( unaccountedAssetCurrency ); binaryWriter.Write( exchangeRate );
            // mtmBase opens the converted block, which matches the twelve values Read loads when
            // the version is above 6.
            binaryWriter.Write( cashAtAssetCurrency.Slot07 ); binaryWriter.Write( mtmBase );
            binaryWriter.Write( unrealizedUSD ); binaryWriter.Write( cashAtAssetCurrency.Slot08 );
            binaryWriter.Write( cashAtAssetCurrency.Slot09 ); binaryWriter.Write( commitmentUSD );
            binaryWriter.Write( deltaUSD ); binaryWriter.Write( gammaUSD ); binaryWriter.Write( cashAtAssetCurrency.Slot10 );
            binaryWriter.Write( cashAtAssetCurrency.Slot11 ); binaryWriter.Write( rhoUSD );
            binaryWriter.Write( cashAtAssetCurrency.Slot12 ); binaryWriter.Write( cashAtAssetCurrency.Slot13 );
            // Written last, matching Read's final step for versions above 7.
            binaryWriter.Write( AtNowUnAccountedAverage );
        }


        /// <summary>
        /// Writes a record of placeholder values without needing an instance: NaN everywhere except
        /// a 1 in the twelfth position.
        /// </summary>
        [MethodImpl( MethodImplOptions.AggressiveInlining )]
        internal static void WriteDefaults ( System.IO.BinaryWriter binaryWriter )
        {
            if ( binaryWriter == null )
                return;

            binaryWriter.Write( double.NaN ); binaryWriter.Write( double.NaN );
            binaryWriter.Write( double.NaN ); binaryWriter.Write( double.NaN );
            binaryWriter.Write( double.NaN ); binaryWriter.Write( double.NaN );
            binaryWriter.Write( double.NaN ); binaryWriter.Write( double.NaN );
            binaryWriter.Write( double.NaN ); binaryWriter.Write( double.NaN );
            // The 1 falls in the twelfth position, where Write puts exchangeRate, so a reader gets
            // a neutral rate rather than NaN.
            binaryWriter.Write( double.NaN ); binaryWriter.Write( 1d ); binaryWriter.Write( double.NaN );
            binaryWriter.Write( double.NaN ); binaryWriter.Write( double.NaN ); binaryWriter.Write( double.NaN );
            binaryWriter.Write( double.NaN ); binaryWriter.Write( double.NaN ); binaryWriter.Write( double.NaN ); binaryWriter.Write( double.NaN );
            binaryWriter.Write( double.NaN ); binaryWriter.Write( double.NaN ); binaryWriter.Write( double.NaN ); binaryWriter.Write( double.NaN );
            binaryWriter.Write( double.NaN ); binaryWriter.Write( double.NaN );
        }


        /// <summary>
        /// Rebuilds an instance from a stream written in the layout that version selects; any field
        /// not read keeps the constructor's value. A null reader returns null rather than throwing.
        /// </summary>
        [MethodImpl( MethodImplOptions.AggressiveInlining )]
        internal static PortfolioHistoryData Read ( System.IO.BinaryReader binaryReader, int version )
        {
            if ( binaryReader == null )
                return null;

            // The object initializer runs after the constructor, so fields it does not set keep
            // the constructor's NaN and 1 defaults.
            var data = new PortfolioHistoryData( )
            {
                unrealizedAssetCurrency = binaryReader.ReadDouble( )
            };
            data.cashAtAssetCurrency.Slot04 = binaryReader.ReadDouble( );
            data.cashAtAssetCurrency.Slot05 = binaryReader.ReadDouble( );
            data.gammaAssetCurrency = binaryReader.ReadDouble( );
            data.cashAtAssetCurrency.Slot01 = binaryReader.ReadDouble( );
            data.cashAtAssetCurrency.Slot03 = binaryReader.ReadDouble( );
            data.cashAtAssetCurrency.Slot02 = binaryReader.ReadDouble( );
            data.cashAtAssetCurrency.Slot06 = binaryReader.ReadDouble( );
            data.thetaAssetCurrency = binaryReader.ReadDouble( );
            data.vegaAssetCurrency = binaryReader.ReadDouble( );

            // Version 1 records stop after the ten leading asset-currency values.
            if ( version > 1 )
                data.unaccountedAssetCurrency = binaryReader.ReadDouble( );

            // Versions 3 to 8 carry one extra double here that is read and discarded, which keeps
            // later values aligned.
            if ( version > 2 && version < 9 )
                binaryReader.ReadDouble( );

            // Versions 4 to 8 carry a second discarded double. Example: version 5 reads ten
            // values, unaccounted, two discarded values and exchangeRate, which is 14 doubles in
            // all.
            if ( version > 3 && version < 9 )
                binaryReader.ReadDouble( );

            // Below version 5 no rate is stored, so exchangeRate stays 1 and every converted
            // fallback returns the asset-currency value itself.
            if ( version > 4 )
                data.exchangeRate = binaryReader.ReadDouble( );

            if ( version > 5 )
                data.cashAtAssetCurrency.Slot07 = binaryReader.ReadDouble( );

            // From version 7 on, the twelve converted values follow, in the same order Write emits
            // them.
            if ( version > 6 )
            {
                data.mtmBase = binaryReader.ReadDouble( );
                data.unrealizedUSD = binaryReader.ReadDouble( );
                data.cashAtAssetCurrency.Slot08 = binaryReader.ReadDouble( );
                data.cashAtAssetCurrency.Slot09 = binaryReader.ReadDouble( );
                data.commitmentUSD = binaryReader.ReadDouble( );
                data.deltaUSD = binaryReader.ReadDouble( );
                data.gammaUSD = binaryReader.ReadDouble( );
                data.cashAtAssetCurrency.Slot10 = binaryReader.ReadDouble( );
                data.cashAtAssetCurrency.Slot11 = binaryReader.ReadDouble( );
                data.rhoUSD = binaryReader.ReadDouble( );
                data.cashAtAssetCurrency.Slot12 = binaryReader.ReadDouble( );
                data.cashAtAssetCurrency.Slot13 = binaryReader.ReadDouble( );
            }

            // From version 9 on, neither discarded double is present, so the layout read matches
            // Write exactly.
            if ( version > 7 )
                data.AtNowUnAccountedAverage = binaryReader.ReadDouble( );

            return data;
        }

        /// <summary>
        /// Sets only the converted fields, the rate and the average; the asset-currency fields and
        /// slots 01 to 07 keep their default values.
        /// </summary>
        public PortfolioHistoryData ( )
        {
            exchangeRate = 1d;

            mtmBase = unrealizedUSD = cashAtAssetCurrency.Slot08 = cashAtAssetCurrency.Slot09 = commitmentUSD = deltaUSD = gammaUSD = double.NaN;
            cashAtAssetCurrency.Slot10 = cashAtAssetCurrency.Slot11 = rhoUSD = cashAtAssetCurrency.Slot12 = cashAtAssetCurrency.Slot13 = double.NaN;

            atNowUnAccountedAverage = double.NaN;
        }
    }
}
