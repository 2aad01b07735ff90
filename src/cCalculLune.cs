/*
 * Computes the Moon's position for one instant and returns it in a new cLune, mostly as
 * preformatted strings. mCalculer first turns the DateTime into a Julian day JJ, then into
 * centuries from two epochs. T, counted from 1900, feeds only the solar-longitude polynomials. t,
 * counted from J2000, feeds the lunar fundamental arguments, the planetary mean longitudes,
 * nutation and obliquity. Long trigonometric series over those arguments give the Moon's
 * longitude, latitude and distance, and from these the method derives, in turn, parallax, right
 * ascension, declination, elongation from the Sun and illuminated fraction. Every intermediate
 * value is a local, so nothing is shared between calls, but the steps must stay in order because
 * each one reads values produced above it.
 */
using System;

namespace BrareLor
{
    /// <summary>
    /// Has no fields. The single method keeps all intermediate values in locals and writes results
    /// only to the cLune it creates.
    /// </summary>
    public static class cCalculLune
    {
        /// <summary>
        /// Reads only Year, Month, Day, Hour, Minute and Second of dateObs. Milliseconds and the
        /// DateTime's Kind are not read, and no time-zone conversion is done here. On return lune
        /// holds eleven values, set in this order: longitude text, latitude text, distance text,
        /// parallax text, right ascension in radians and as text, declination in radians and as
        /// text, elongation side, elongation text and illuminated percentage.
        /// </summary>
        public static void mCalculer(DateTime dateObs, out cLune lune)
        {
            // Created before any computation, so the out parameter is definitely assigned. Every
            // later result is stored on this fresh instance.
            lune = new cLune();

            // K and M are the year and month shifted so that the year starts in March. T and JJ
            // are filled further down.
            double M, K, T, JJ;

            // Calcul de JJ
            if (dateObs.Month > 2)
            {
                // From March on, the calendar year and month are used unchanged; for example,
                // 2024-05 gives K = 2024 and M = 5.
                K = dateObs.Year; 
                M = dateObs.Month; 
            }
            else
            {
                // January and February count as months 13 and 14 of the previous year; for
                // example, 2024-02 gives K = 2023 and M = 14. This puts February 29 at the end of
                // the shifted year, so the month term in JJ needs no leap-year test.
                K = dateObs.Year-1; 
                M = dateObs.Month+12;
            }

            // A is the century correction. It stays 0 for dates at or before the threshold tested
            // below.
            double A = 0;
            // Packs the shifted year, month and day into one number that sorts like the date. M ×
            // 100 is at most 1400 and Day at most 31, so neither spills into the K × 10000 part.
            // Read in the same packing, the threshold is year 1582, month 10, day 15. Because
            // January and February use K − 1 and M + 12, the date 2024-01-05 packs as 20231305.
            if (K * 10000 + M * 100 + dateObs.Day > 15821015) 
            {
                // C is the whole number of centuries in K; for example, K = 1999 gives C = 19.
                // DateTime years start at 1, so K is never negative and Truncate acts as a floor
                // here.
                double C = Math.Truncate(K / 100);
                // For C = 19 this gives A = 2 − 19 + 4 = −13.
                A = 2 - C + Math.Truncate((C / 4));
            }

            // Worked example for 2000-01-01 12:00:00: K = 1999, M = 13 and A = −13. Then JJ =
            // 1720994.5 + 730134 (365.25 × 1999 truncated) + 428 (30.6001 × 14 truncated) − 13 + 1
            // + 0.5 = 2451545.0. The divisors 24.0, 1440.0 and 86400.0 are double literals, so the
            // time of day becomes a fraction of a day; integer division would drop it.
            JJ = 1720994.5 + Math.Truncate(365.25 * K) + Math.Truncate(30.6001 * (M + 1)) + A + dateObs.Day + (dateObs.Hour / 24.0) 
                + dateObs.Minute / 1440.0 + dateObs.Second / 86400.0;

            // fr is degrees per radian: dividing by it turns degrees into radians, and multiplying
            // by it turns radians back into degrees. d2rad holds 2π, one full turn, and is used to
            // reduce angles.
            const double fr = 180 / Math.PI, d2rad = 2 * Math.PI;
            // Sa is about one arcsecond in radians (π / 648000 ≈ 4.848e−6). The nutation values,
            // which come out in arcseconds, are multiplied by it before they are added to radian
            // angles.
            const double Sa = 4.84814e-06;

            // Siècles depuis 1900 et depuis J2000
            T = (JJ - 2415020) / 36525;
            // T, computed above from the 1900 epoch, is used only by the solar block; t drives
            // everything after it. Both are in centuries of 36525 days, so for JJ = 2451545.0 (the
            // example above) t = 0 and T = 1.0.
            double t = (JJ - 2451545) / 36525;
            // The powers of t are computed once because the lunar argument polynomials below use
            // terms up to t⁴.
            double t2 = t * t;
            double t3 = t2 * t;
            double t4 = t2 * t2;

            // Longitude apparente du Soleil
            double L0 = 279.69668 + 36000.76892 * T + 0.0003025 * T * T; //en degrés
            // The polynomial is in degrees. It is converted to radians here because Ce, which is
            // added below, is already in radians.
            L0 = L0 / fr;
            double d1 = 358.47583 + 35999.04975 * T - 0.00015 * T * T - 0.0000033 * T * T * T; //en degrés
            // d1 goes to radians before being passed to Math.Sin in Ce.
            d1 = d1 / fr;
            // G keeps d1 (in radians) for the phase-angle formula near the end. d1 is not changed
            // afterwards, so both hold the same value.
            double G = d1;
            // Ce is a three-harmonic series in d1 whose degree coefficients are each divided by
            // fr, so the sum is in radians. With T = 0 and d1 = 90° it is 1.91946° − 0.000293° ≈
            // 1.919°, because the sin(2 × d1) term vanishes and sin(3 × d1) = −1.
            double Ce = (1.91946 / fr - 0.004789 / fr * T - 0.000014 / fr * T * T) * Math.Sin(d1) + (0.020094 / fr - 0.0001 / fr * T) * Math.Sin(2 * d1) + 0.000293 / fr * Math.Sin(3 * d1);
            // L0 now holds the corrected solar longitude in radians, not yet reduced to one turn.
            L0 = L0 + Ce;
            // Omega decreases linearly with T and is used only inside the sine on the next line,
            // so it needs no reduction.
            double Omega = 259.18 / fr - 1934.142 / fr * T;
            // e1 subtracts a constant 0.00569° and a periodic term of at most 0.00479° from L0. It
            // is the base that De2 builds on below.
            double e1 = L0 - 0.00569 / fr - 0.00479 / fr * Math.Sin(Omega);

            // Perturbations de la longitude du Soleil
            double De = 153.23 / fr + 22518.7541 / fr * T; 
            // De, Me, L, De1 and F are radian angles linear in T (De1 also has a small T² term).
            // They appear only inside Math.Cos and Math.Sin in De2, so they are left unreduced.
            double Me = 216.57 / fr + 45037.5082 / fr * T; 
            double L = 312.69 / fr + 32964.3577 / fr * T;
            // De1 advances about 445267° per century, roughly 12.19° a day, so its term in De2
            // repeats about every 29.5 days.
            double De1 = 350.74 / fr + 445267.1142 / fr * T - 0.00144 / fr * T * T; 
            // F advances only 20.2° per century of T, far slower than the other angles in this
            // group.
            double F = 231.19 / fr + 20.2 / fr * T;

            // De2 adds five periodic terms to e1; together they amount to at most 0.00845°
            // (0.00134 + 0.00154 + 0.002 + 0.00179 + 0.00178). De2 is the solar longitude that is
            // later compared with the Moon's for the elongation and the east/west test. The
            // reduction that follows uses Math.Truncate, so a positive value such as 7.0 rad
            // becomes 7.0 − 2π ≈ 0.717.
            double De2 = e1 + 0.00134 / fr * Math.Cos(De) + 0.00154 / fr * Math.Cos(Me) + 0.002 / fr * Math.Cos(L) +
                0.00179 / fr * Math.Sin(De1) + 0.00178 / fr * Math.Sin(F);

            // Ramène la valeur en radians dans la plage de 0 à 2pi
            De2 = De2 - d2rad * Math.Truncate(De2 / d2rad);

            // Longitudes moyennes de Vénus, de la Terre, de Mars et de Jupiter
            double l2 = (181.979801 + 58517.815676 * t) / fr;
            // Removes 2π times the truncated number of whole turns. Math.Truncate rounds toward
            // zero, so a positive angle lands in [0, 2π) and a negative one (possible when t < 0)
            // lands in (−2π, 0]. l2 to l5 appear only inside Math.Sin in the planetary terms,
            // where a whole turn either way leaves the result unchanged. Reducing keeps products
            // such as 18 × l2 small.
            l2 = l2 - d2rad * Math.Truncate(l2 / d2rad);

            // l3 is reduced the same way. Together with l2 it forms the 18 × l2 − 16 × l3
            // combination that recurs in the planetary terms of both longitude and latitude.
            double l3 = (100.46645 + 35999.372854 * t) / fr;
            l3 = l3 - d2rad * Math.Truncate(l3 / d2rad);

            // l4 appears only in the 4 × l3 − 8 × l4 + 3 × l5 and l3 − 2 × l4 terms of the
            // longitude.
            double l4 = (355.433275 + 19140.299331 * t) / fr;
            l4 = l4 - d2rad * Math.Truncate(l4 / d2rad);

            // l5 appears only in the longitude's planetary terms, never in the latitude.
            double l5 = (34.351484 + 3034.905675 * t) / fr;
            l5 = l5 - d2rad * Math.Truncate(l5 / d2rad);

            // Arguments fondamentaux de la Lune
            double Om = (125.044555 - 1934.1361849 * t + 0.0020762 * t2 + t3 / 467410 - t4 / 60616000) / fr;
            // Each argument here is a polynomial in t evaluated in degrees and divided by fr, so
            // it is in radians. Lm is the only one added directly into LongLune; the others are
            // passed only to sine or cosine.
            double Lm = (218.3164591 + 481267.88134236 * t - 0.0013268 * t2 + t3 / 538841 - t4 / 65194000) / fr;
            // The sign is kept by Truncate, so a negative Lm stays negative here. The final range
            // of the longitude is set later, on LongLune.
            Lm = Lm - d2rad * Math.Truncate(Lm / d2rad);
            // Ms, like Om above, is not reduced. Both are used only as arguments of Math.Sin and
            // Math.Cos.
            double Ms = (357.5291092 + 35999.0502909 * t - 0.0001536 * t2 + t3 / 24490000) / fr;
            // In the main latitude series every term contains Fm or 3 × Fm, with either sign, so
            // Fm controls the latitude's swing about zero.
            double Fm = (93.2720993 + 483202.0175273 * t - 0.0034029 * t2 - t3 / 3526000 + t4 / 863310000) / fr;
            Fm = Fm - d2rad * Math.Truncate(Fm / d2rad);
            // Mm is also used at the very end, through Math.Sin(Mm), in the phase-angle
            // correction.
            double Mm = (134.9634114 + 477198.8676313 * t + 0.008997 * t2 + t3 / 69699 - t4 / 14712000) / fr;
            Mm = Mm - d2rad * Math.Truncate(Mm / d2rad);
            // Dm appears in most terms of the series that follow, often as 2 × Dm, 4 × Dm and up
            // to 8 × Dm. Reducing it first keeps those multiples small.
            double Dm = (297.8502042 + 445267.1115168 * t - 0.00163 * t2 + t3 / 545868 - t4 / 113065000) / fr;
            Dm = Dm - d2rad * Math.Truncate(Dm / d2rad);

            // Lp adds a drift of 1.3969712777777776° per century of t to the reduced Lm, and
            // equals Lm at t = 0. It is used only in the planetary terms of the longitude and
            // latitude.
            double Lp = Lm + 1.3969712777777776 / fr * t;

            // Nutation en longitude
            double nutLong = (-171996 - 174.2 * t) * Math.Sin(Om)
                + (-13187 - 1.6 * t) * Math.Sin(-2 * Dm + 2 * Fm + 2 * Om)
                + (-2274 - 0.2 * t) * Math.Sin(2 * Fm + 2 * Om)
                + (2062 + 0.2 * t) * Math.Sin(2 * Om)
                + (1426 - 3.4 * t) * Math.Sin(Ms)
                + (712 + 0.1 * t) * Math.Sin(Mm)
                + (-517 + 1.2 * t) * Math.Sin(-2 * Dm + Ms + 2 * Fm + 2 * Om)
                + (-386 - 0.4 * t) * Math.Sin(2 * Fm + Om)
                - 301 * Math.Sin(Mm + 2 * Fm + 2 * Om)
                + (217 - 0.5 * t) * Math.Sin(-2 * Dm - Ms + 2 * Fm + 2 * Om)
                - 158 * Math.Sin(-2 * Dm + Mm)
                + (129 + 0.1 * t) * Math.Sin(-2 * Dm + 2 * Fm + Om)
                + 123 * Math.Sin(-Mm + 2 * Fm + 2 * Om)
                + 63 * Math.Sin(2 * Dm)
                + (63 + 0.1 * t) * Math.Sin(Mm + Om)
                - 59 * Math.Sin(2 * Dm - Mm + 2 * Fm + 2 * Om)
                - (58 - 0.1 * t) * Math.Sin(-Mm + Om)
                - 51 * Math.Sin(Mm + 2 * Fm + Om)
                + 48 * Math.Sin(-2 * Dm + 2 * Mm)
                + 46 * Math.Sin(-2 * Mm + 2 * Fm + Om)
                - 38 * Math.Sin(2 * (Dm + Fm + Om))
                - 31 * Math.Sin(2 * (Mm + Fm + Om))
                + 29 * Math.Sin(2 * Mm)
                + 29 * Math.Sin(-2 * Dm + Mm + 2 * Fm + 2 * Om)
                + 26 * Math.Sin(2 * Fm)
                - 22 * Math.Sin(-2 * Dm + 2 * Fm)
                + 21 * Math.Sin(-Mm + 2 * Fm + Om)
                + (17 - 0.1 * t) * Math.Sin(2 * Ms)
                + 16 * Math.Sin(2 * Dm - Mm + Om)
                - (16 + 0.1 * t) * Math.Sin(-2 * Dm + 2 * Ms + 2 * Fm + 2 * Om)
                - 15 * Math.Sin(Ms + Om)
                - 13 * Math.Sin(-2 * Dm + Mm + Om)
                - 12 * Math.Sin(-Ms - Om)
                + 11 * Math.Sin(2 * Mm - 2 * Fm)
                - 10 * Math.Sin(2 * Dm - Mm + 2 * Fm + Om)
                - 8 * Math.Sin(2 * Dm + Mm + 2 * Fm + 2 * Om)
                + 7 * Math.Sin(Ms + 2 * Fm + 2 * Om)
                - 7 * Math.Sin(-2 * Dm + Ms + Mm)
                - 7 * Math.Sin(-Ms + 2 * Fm + 2 * Om)
                - 7 * Math.Sin(2 * Dm + 2 * Fm + Om)
                + 6 * Math.Sin(2 * Dm + Mm)
                + 6 * Math.Sin(-2 * Dm + 2 * Mm + 2 * Fm + 2 * Om)
                + 6 * Math.Sin(-2 * Dm + Mm + 2 * Fm + Om)
                - 6 * Math.Sin(2 * Dm - 2 * Mm + Om)
                - 6 * Math.Sin(2 * Dm + Om)
                + 5 * Math.Sin(-Ms + Mm)
                - 5 * Math.Sin(-2 * Dm - Ms + 2 * Fm + Om)
                - 5 * Math.Sin(-2 * Dm + Om)
                - 5 * Math.Sin(2 * Mm + 2 * Fm + Om)
                + 4 * Math.Sin(-2 * Dm + 2 * Mm + Om)
                + 4 * Math.Sin(-2 * Dm + Ms + 2 * Fm + Om)
                + 4 * Math.Sin(Mm - 2 * Fm)
                - 4 * Math.Sin(-Dm + Mm)
                - 4 * Math.Sin(-2 * Dm + Ms)
                - 4 * Math.Sin(Dm)
                + 3 * Math.Sin(Mm + 2 * Fm)
                - 3 * Math.Sin(-2 * Mm + 2 * Fm + 2 * Om)
                - 3 * Math.Sin(-Dm - Ms - Mm)
                - 3 * Math.Sin(Ms + Mm)
                - 3 * Math.Sin(-Ms + Mm + 2 * Fm + 2 * Om)
                - 3 * Math.Sin(2 * Dm - Ms - Mm + 2 * Fm + 2 * Om)
                - 3 * Math.Sin(3 * Mm + 2 * Fm + 2 * Om)
                - 3 * Math.Sin(2 * Dm - Ms + 2 * Fm + 2 * Om);
            // Each nutation coefficient, including its t-dependent part, is in units of 0.0001
            // arcsecond, so dividing by 10000 gives dPsi in arcseconds. The leading term alone
            // gives about 17.2″ (171996 / 10000). dPsi reaches the Moon's longitude only after
            // being multiplied by Sa.
            double dPsi = nutLong / 10000;

            // Nutation en obliquité
            double nutObl = (92025 + 8.9 * t) * Math.Cos(Om)
                + (5736 - 3.1 * t) * Math.Cos(-2 * Dm + 2 * Fm + 2 * Om)
                + (977 - 0.5 * t) * Math.Cos(2 * Fm + 2 * Om)
                + (-895 + 0.5 * t) * Math.Cos(2 * Om)
                + (54 - 0.1 * t) * Math.Cos(Ms)
                - 7 * Math.Cos(Mm)
                + (224 - 0.6 * t) * Math.Cos(-2 * Dm + Ms + 2 * Fm + 2 * Om)
                + 200 * Math.Cos(2 * Fm + Om)
                + (129 - 0.1 * t) * Math.Cos(Mm + 2 * Fm + 2 * Om)
                + (-95 + 0.3 * t) * Math.Cos(-2 * Dm - Ms + 2 * Fm + 2 * Om)
                - 70 * Math.Cos(-2 * Dm + 2 * Fm + Om)
                - 53 * Math.Cos(-Mm + 2 * Fm + 2 * Om)
                - 33 * Math.Cos(Mm + Om)
                + 26 * Math.Cos(2 * Dm - Mm + 2 * Fm + 2 * Om)
                + 32 * Math.Cos(-Mm + Om)
                + 27 * Math.Cos(Mm + 2 * Fm + Om)
                - 24 * Math.Cos(-2 * Mm + 2 * Fm + Om)
                + 16 * Math.Cos(2 * (Dm + Fm + Om))
                + 13 * Math.Cos(2 * (Mm + Fm + Om))
                - 12 * Math.Cos(-2 * Dm + Mm + 2 * Fm + 2 * Om)
                - 10 * Math.Cos(-Mm + 2 * Fm + Om)
                - 8 * Math.Cos(2 * Dm - Mm + Om)
                + 7 * Math.Cos(-2 * Dm + 2 * Ms + 2 * Fm + 2 * Om)
                + 9 * Math.Cos(Ms + Om)
                + 7 * Math.Cos(-2 * Dm + Mm + Om)
                + 6 * Math.Cos(-Ms + Om)
                + 5 * Math.Cos(2 * Dm - Mm + 2 * Fm + Om)
                + 3 * Math.Cos(2 * Dm + Mm + 2 * Fm + 2 * Om)
                - 3 * Math.Cos(Ms + 2 * Fm + 2 * Om)
                + 3 * Math.Cos(-Ms + 2 * Fm + 2 * Om)
                + 3 * Math.Cos(2 * Dm + 2 * Fm + Om)
                - 3 * Math.Cos(-2 * Dm + 2 * Mm + 2 * Fm + 2 * Om)
                - 3 * Math.Cos(-2 * Dm + Mm + 2 * Fm + Om)
                + 3 * Math.Cos(2 * Dm - 2 * Mm + Om)
                + 3 * Math.Cos(2 * Dm + Om)
                + 3 * Math.Cos(-2 * Dm - Ms + 2 * Fm + Om)
                + 3 * Math.Cos(-2 * Dm + Om)
                + 3 * Math.Cos(2 * Mm + 2 * Fm + Om);
            // dEps is in arcseconds like dPsi; its leading term 92025 gives about 9.2″. dEps
            // enters only the obliquity eps, whose polynomial is in degrees and divided by fr
            // before dEps × Sa is added, so eps is in radians. At t = 0 the polynomial part is
            // 23.43929111111111°. eps is used only for right ascension and declination.
            double dEps = nutObl / 10000;

            // Obliquité vraie de l'écliptique
            double eps = (23.43929111111111 - 0.013004166666666666 * t - 1.638888888888889e-07 * t2 + 5.036111111111111e-07 * t3) / fr + dEps * Sa;

            // Longitude de la Lune (en secondes d'arc)
            double sLong = 22639.55 * Math.Sin(Mm)
                + 4586.43061 * Math.Sin(2 * Dm - Mm)
                + 2369.91227 * Math.Sin(2 * Dm)
                + 769.02326 * Math.Sin(2 * Mm)
                + 211.65487 * Math.Sin(2 * Dm - 2 * Mm)
                + 205.44315 * Math.Sin(2 * Dm - Ms - Mm)
                + 191.95575 * Math.Sin(2 * Dm + Mm)
                + 164.73458 * Math.Sin(2 * Dm - Ms)
                + 55.17801 * Math.Sin(2 * Dm - 2 * Fm)
                + 39.53393 * Math.Sin(Mm - 2 * Fm)
                + 38.42974 * Math.Sin(4 * Dm - Mm)
                + 36.12364 * Math.Sin(3 * Mm)
                + 30.77247 * Math.Sin(4 * Dm - 2 * Mm)
                + 17.95512 * Math.Sin(Dm + Ms)
                + 14.53078 * Math.Sin(2 * Dm - Ms + Mm)
                + 14.37964 * Math.Sin(2 * Dm + 2 * Mm)
                + 13.89903 * Math.Sin(4 * Dm)
                + 13.194 * Math.Sin(2 * Dm - 3 * Mm)
                + 8.60582 * Math.Sin(2 * Dm - Ms - 2 * Mm)
                + 8.05076 * Math.Sin(2 * Dm - 2 * Ms)
                + 7.37173 * Math.Sin(2 * Dm - 2 * Ms - Mm)
                + 4.37416 * Math.Sin(4 * Dm - Ms - Mm)
                + 2.73198 * Math.Sin(4 * Dm - Ms - 2 * Mm)
                + 2.48897 * Math.Sin(2 * Dm + Ms - 2 * Mm)
                + 2.14619 * Math.Sin(2 * Dm - Ms - 2 * Fm)
                + 1.97772 * Math.Sin(4 * Dm + Mm)
                + 1.93367 * Math.Sin(4 * Mm)
                + 1.87083 * Math.Sin(4 * Dm - Ms)
                + 1.26186 * Math.Sin(Dm + Ms + Mm)
                + 1.18682 * Math.Sin(4 * Dm - 3 * Mm)
                + 1.17704 * Math.Sin(2 * Dm - Ms + 2 * Mm)
                + 1.07773 * Math.Sin(Dm + Ms - Mm)
                + 1.05949 * Math.Sin(2 * Dm + 3 * Mm)
                + 0.94827 * Math.Sin(2 * Dm - 4 * Mm)
                + 0.75173 * Math.Sin(2 * Dm - 2 * Ms + Mm)
                + 0.57156 * Math.Sin(6 * Dm - 2 * Mm)
                + 0.47842 * Math.Sin(2 * Dm - Ms - 3 * Mm)
                + 0.42034 * Math.Sin(4 * Fm)
                + 0.41342 * Math.Sin(Ms + 2 * Fm)
                + 0.40423 * Math.Sin(3 * Dm)
                + 0.39451 * Math.Sin(6 * Dm - Mm)
                + 0.34966 * Math.Sin(Dm + Ms - 2 * Mm)
                + 0.33983 * Math.Sin(2 * Dm - 3 * Ms)
                + 0.30874 * Math.Sin(4 * Dm - 2 * Ms - Mm)
                + 0.30157 * Math.Sin(Ms - Mm - 2 * Fm)
                + 0.30086 * Math.Sin(4 * Dm - Mm - 2 * Fm)
                + 0.29422 * Math.Sin(2 * Dm - 2 * Ms - 2 * Mm)
                + 0.29255 * Math.Sin(6 * Dm - 3 * Mm)
                + 0.28251 * Math.Sin(4 * Dm - Ms + Mm)
                + 0.27377 * Math.Sin(3 * Dm + Ms - Mm)
                + 0.26338 * Math.Sin(Ms + Mm + 2 * Fm)
                + 0.25429 * Math.Sin(Dm + 2 * Fm)
                + 0.24697 * Math.Sin(2 * Dm - 3 * Ms - Mm)
                + 0.21853 * Math.Sin(4 * Dm + 2 * Mm)
                + 0.17903 * Math.Sin(2 * Dm - Mm - 2 * Fm)
                + 0.17624 * Math.Sin(2 * Dm + Ms - 3 * Mm)
                + 0.15781 * Math.Sin(4 * Dm - 2 * Ms - 2 * Mm)
                + 0.15227 * Math.Sin(4 * Dm - 2 * Ms)
                + 0.1499 * Math.Sin(3 * Dm + Ms)
                + 0.12616 * Math.Sin(6 * Dm)
                + 0.111 * Math.Sin(5 * Mm)
                + 0.09982 * Math.Sin(4 * Dm - Ms - 3 * Mm)
                + 0.0932 * Math.Sin(2 * Dm - Ms + 3 * Mm)
                + 0.09205 * Math.Sin(Dm + Ms + 2 * Mm)
                + 0.09092 * Math.Sin(Mm + 4 * Fm)
                + 0.09033 * Math.Sin(6 * Dm - Ms - 2 * Mm)
                + 0.08472 * Math.Sin(2 * Dm + Ms + Mm - 2 * Fm)
                + 0.07765 * Math.Sin(2 * Dm + 4 * Mm)
                + 0.07501 * Math.Sin(Ms - 2 * Fm)
                + 0.07142 * Math.Sin(6 * Dm - Ms - Mm)
                + 0.0685 * Math.Sin(2 * Dm - 5 * Mm)
                + 0.06742 * Math.Sin(2 * Dm + Ms - Mm + 2 * Fm)
                + 0.06541 * Math.Sin(2 * Dm + Ms + 2 * Fm)
                + 0.06507 * Math.Sin(3 * Dm - Ms)
                + 0.06439 * Math.Sin(2 * Dm - 2 * Ms + 2 * Mm)
                + 0.06314 * Math.Sin(2 * Dm - 2 * Ms - 2 * Fm)
                + 0.05165 * Math.Sin(Ms - 2 * Mm - 2 * Fm)
                + 0.0445 * Math.Sin(Dm + Mm + 2 * Fm)
                + 0.04338 * Math.Sin(Ms + 2 * Mm + 2 * Fm)
                + 0.04304 * Math.Sin(Dm - 2 * Ms)
                + 0.039 * Math.Sin(6 * Dm - Ms - 3 * Mm)
                + 0.033 * Math.Sin(2 * Dm - 3 * Ms + Mm)
                + 0.03274 * Math.Sin(4 * Dm - Ms + 2 * Mm)
                + 0.02949 * Math.Sin(2 * Dm - Ms - 4 * Mm)
                + 0.02682 * Math.Sin(4 * Dm + Ms - 3 * Mm)
                + 0.02677 * Math.Sin(Ms + 2 * Mm - 2 * Fm)
                + 0.0251 * Math.Sin(6 * Dm - Ms)
                + 0.02429 * Math.Sin(Ms - 2 * Mm + 2 * Fm)
                + 0.02411 * Math.Sin(4 * Dm - 2 * Ms + Mm)
                + 0.02296 * Math.Sin(Dm + Ms - 3 * Mm)
                + 0.02289 * Math.Sin(4 * Dm - Ms - Mm - 2 * Fm)
                + 0.02285 * Math.Sin(6 * Dm + Mm)
                + 0.02244 * Math.Sin(3 * Dm + Ms + Mm)
                + 0.02149 * Math.Sin(4 * Dm + 3 * Mm)
                + 0.01993 * Math.Sin(2 * Dm - Mm + 4 * Fm)
                + 0.01819 * Math.Sin(2 * Dm + Ms - 4 * Mm)
                + 0.01741 * Math.Sin(4 * Dm - 3 * Ms - Mm)
                + 0.01605 * Math.Sin(2 * Dm + Ms + Mm + 2 * Fm)
                + 0.01598 * Math.Sin(Dm - Mm + 2 * Fm)
                + 0.01544 * Math.Sin(2 * Dm - 2 * Ms - 3 * Mm)
                + 0.01376 * Math.Sin(6 * Dm - 4 * Mm)
                + 0.01372 * Math.Sin(2 * Dm + 4 * Fm)
                + 0.01331 * Math.Sin(2 * Dm - 4 * Ms)
                + 0.01297 * Math.Sin(2 * Mm + 4 * Fm)
                + 0.01215 * Math.Sin(3 * Dm - Mm + 2 * Fm)
                + 0.00971 * Math.Sin(4 * Dm - 3 * Ms)
                + 0.00965 * Math.Sin(2 * Dm - 3 * Ms - 2 * Mm)
                + 0.00891 * Math.Sin(3 * Dm + Ms - 2 * Fm)
                + 0.00889 * Math.Sin(2 * Dm + Ms + 2 * Mm - 2 * Fm)
                + 0.00866 * Math.Sin(8 * Dm - 2 * Mm)
                + 0.0084 * Math.Sin(8 * Dm - 3 * Mm)
                + 0.00836 * Math.Sin(6 * Dm - 2 * Ms - 2 * Mm)
                + 0.00812 * Math.Sin(2 * Dm - 4 * Ms - Mm)
                + 0.00755 * Math.Sin(4 * Dm - 3 * Ms - 2 * Mm)
                + 0.00744 * Math.Sin(6 * Dm - 2 * Ms - Mm)
                + 0.0073 * Math.Sin(2 * Dm - Ms + 4 * Mm)
                + 0.00679 * Math.Sin(Dm + Ms + 3 * Mm)
                + 0.00666 * Math.Sin(4 * Dm - Ms - 2 * Fm)
                + 0.00665 * Math.Sin(6 * Mm)
                + 0.00662 * Math.Sin(4 * Dm - 2 * Mm - 2 * Fm)
                + 0.00623 * Math.Sin(Ms - 3 * Mm - 2 * Fm)
                + 0.00568 * Math.Sin(2 * Dm + 5 * Mm)
                + 0.0056 * Math.Sin(4 * Dm - 2 * Ms - 3 * Mm)
                + 0.0054 * Math.Sin(Dm + 2 * Mm + 2 * Fm)
                + 0.00538 * Math.Sin(2 * Dm - 2 * Ms + 3 * Mm)
                + 0.00526 * Math.Sin(Ms + 3 * Mm + 2 * Fm)
                + 0.00519 * Math.Sin(2 * Ms + 2 * Fm)
                + 0.00518 * Math.Sin(3 * Dm - 2 * Ms)
                + 0.00515 * Math.Sin(2 * Dm + 2 * Ms - Mm + 2 * Fm)
                + 0.00497 * Math.Sin(2 * Dm - 6 * Mm)
                + 0.00477 * Math.Sin(6 * Dm - Ms + Mm)
                + 0.00475 * Math.Sin(5 * Dm + Ms - Mm)
                + 0.00473 * Math.Sin(2 * Ms - Mm - 2 * Fm)
                + 0.00467 * Math.Sin(2 * Dm - 3 * Mm + 2 * Fm)
                + 0.00455 * Math.Sin(8 * Dm - Mm)
                + 0.00439 * Math.Sin(5 * Dm)
                + 0.00392 * Math.Sin(5 * Dm + Ms - 2 * Mm)
                + 0.00375 * Math.Sin(3 * Dm + 2 * Fm)
                + 0.00364 * Math.Sin(6 * Dm - 2 * Mm - 2 * Fm)
                + 0.00361 * Math.Sin(Dm + 2 * Ms - 2 * Mm)
                + 0.00353 * Math.Sin(4 * Dm + Ms - Mm + 2 * Fm)
                + 0.00344 * Math.Sin(2 * Dm + Mm + 4 * Fm)
                + 0.00336 * Math.Sin(4 * Dm - Ms + 3 * Mm)
                + 0.0033 * Math.Sin(3 * Dm - Ms + Mm)
                + 0.00324 * Math.Sin(8 * Dm - 4 * Mm)
                + 0.00318 * Math.Sin(6 * Dm + 2 * Mm)
                + 0.00312 * Math.Sin(6 * Dm - 2 * Ms - 3 * Mm)
                + 0.00298 * Math.Sin(3 * Dm - 2 * Mm + 2 * Fm)
                + 0.00295 * Math.Sin(2 * Dm - 3 * Ms + 2 * Mm)
                + 0.0029 * Math.Sin(4 * Dm - 2 * Ms + 2 * Mm)
                + 0.00289 * Math.Sin(Dm - 2 * Mm - 2 * Fm)
                + 0.00285 * Math.Sin(6 * Dm - 2 * Ms)
                + 0.00282 * Math.Sin(2 * Dm - 2 * Mm + 4 * Fm)
                + 0.0027 * Math.Sin(2 * Ms + Mm + 2 * Fm)
                + 0.00262 * Math.Sin(2 * Dm + Ms + 2 * Mm + 2 * Fm)
                + 0.00256 * Math.Sin(3 * Dm + Ms + 2 * Mm)
                + 0.00254 * Math.Sin(Dm - 3 * Ms)
                + 0.00229 * Math.Sin(Dm - 2 * Ms - Mm)
                + 0.0022 * Math.Sin(4 * Dm + Ms - 2 * Mm + 2 * Fm)
                + 0.00198 * Math.Sin(2 * Dm + Ms - 4 * Fm)
                + 0.00198 * Math.Sin(4 * Dm + 4 * Mm)
                + 0.00196 * Math.Sin(8 * Dm - Ms - 2 * Mm)
                + 0.00186 * Math.Sin(4 * Dm + Ms + 2 * Fm)
                + 0.00183 * Math.Sin(4 * Dm + Ms + Mm - 2 * Fm)
                + 0.00181 * Math.Sin(5 * Dm + Ms)
                + 0.00178 * Math.Sin(2 * Dm - Ms - 5 * Mm)
                + 0.00176 * Math.Sin(6 * Dm - Ms - 4 * Mm)
                + 0.00173 * Math.Sin(2 * Dm + Ms - 5 * Mm)
                + 0.0017 * Math.Sin(8 * Dm - Ms - 3 * Mm)
                + 0.00166 * Math.Sin(Ms + 3 * Mm - 2 * Fm)
                + 0.00163 * Math.Sin(2 * Dm - 3 * Ms - 2 * Fm)
                + 0.0016 * Math.Sin(4 * Dm - 3 * Ms + Mm)
                + 0.00155 * Math.Sin(Dm - Ms + 2 * Fm)
                + 0.00155 * Math.Sin(Dm + Ms - 4 * Mm)
                + 0.00153 * Math.Sin(3 * Mm + 4 * Fm)
                + 0.00139 * Math.Sin(8 * Dm)
                + 0.00133 * Math.Sin(2 * Dm - 4 * Ms + Mm)
                + 0.00123 * Math.Sin(Dm - 4 * Fm)
                + 0.00116 * Math.Sin(3 * Dm + Ms - Mm - 2 * Fm)
                + 0.00112 * Math.Sin(8 * Dm - Ms - Mm)
                + 0.00108 * Math.Sin(4 * Dm - 2 * Ms - Mm - 2 * Fm)
                + 0.00106 * Math.Sin(Ms - 3 * Mm + 2 * Fm)
                + 0.00102 * Math.Sin(5 * Dm - Ms)
                + 0.001 * Math.Sin(2 * Ms - 2 * Mm - 2 * Fm)
                + 0.00096 * Math.Sin(2 * Dm + 2 * Ms + 2 * Fm);

            // The longitude series is split into a block of added terms and this block of
            // subtracted ones; the running total stays in arcseconds. The leading terms are
            // 22639.55″ (about 6.29°) on sin(Mm) above and 666.44186″ on sin(Ms) here. The
            // planetary block that follows adds terms built from l2 to l5 and Lp, with phase
            // offsets given in degrees and converted by / fr.
            sLong = sLong - 666.44186 * Math.Sin(Ms)
                - 411.60287 * Math.Sin(2 * Fm)
                - 147.32654 * Math.Sin(Ms - Mm)
                - 124.98806 * Math.Sin(Dm)
                - 109.38419 * Math.Sin(Ms + Mm)
                - 45.10032 * Math.Sin(Mm + 2 * Fm)
                - 28.3981 * Math.Sin(2 * Dm + Ms - Mm)
                - 24.3591 * Math.Sin(2 * Dm + Ms)
                - 18.58467 * Math.Sin(Dm - Mm)
                - 9.67938 * Math.Sin(Ms - 2 * Mm)
                - 9.36601 * Math.Sin(2 * Dm - Mm + 2 * Fm)
                - 8.45308 * Math.Sin(Dm + Mm)
                - 7.63041 * Math.Sin(Ms + 2 * Mm)
                - 7.44804 * Math.Sin(2 * Ms)
                - 6.38325 * Math.Sin(2 * Dm + Mm - 2 * Fm)
                - 5.7417 * Math.Sin(2 * Dm + 2 * Fm)
                - 3.99767 * Math.Sin(2 * Mm + 2 * Fm)
                - 3.20968 * Math.Sin(3 * Dm - Mm)
                - 2.91464 * Math.Sin(2 * Dm + Ms + Mm)
                - 2.56813 * Math.Sin(2 * Ms - Mm)
                - 2.52138 * Math.Sin(2 * Dm + 2 * Ms - Mm)
                - 1.75296 * Math.Sin(Dm - 2 * Mm)
                - 1.43724 * Math.Sin(2 * Dm + Ms - 2 * Fm)
                - 1.37259 * Math.Sin(2 * Mm - 2 * Fm)
                - 1.22412 * Math.Sin(3 * Dm - 2 * Mm)
                - 1.16177 * Math.Sin(2 * Ms + Mm)
                - 0.99023 * Math.Sin(2 * Dm + Mm + 2 * Fm)
                - 0.6694 * Math.Sin(Ms - 3 * Mm)
                - 0.63523 * Math.Sin(4 * Dm + Ms - Mm)
                - 0.58399 * Math.Sin(Dm + 2 * Mm)
                - 0.58332 * Math.Sin(Dm - 2 * Fm)
                - 0.56065 * Math.Sin(2 * Dm - 2 * Mm - 2 * Fm)
                - 0.55694 * Math.Sin(Dm - Ms)
                - 0.54594 * Math.Sin(Ms + 3 * Mm)
                - 0.53572 * Math.Sin(2 * Dm - 2 * Mm + 2 * Fm)
                - 0.4538 * Math.Sin(2 * Dm + 2 * Mm - 2 * Fm)
                - 0.42624 * Math.Sin(2 * Dm - Ms - Mm + 2 * Fm)
                - 0.38215 * Math.Sin(2 * Dm - Ms + 2 * Fm)
                - 0.37453 * Math.Sin(2 * Dm - Ms + Mm - 2 * Fm)
                - 0.35759 * Math.Sin(4 * Dm + Ms - 2 * Mm)
                - 0.32866 * Math.Sin(3 * Mm + 2 * Fm)
                - 0.29023 * Math.Sin(2 * Dm + Ms + 2 * Mm)
                - 0.28911 * Math.Sin(4 * Dm + Ms)
                - 0.25304 * Math.Sin(3 * Dm - 2 * Fm)
                - 0.2499 * Math.Sin(2 * Dm + 2 * Ms - 2 * Mm)
                - 0.23141 * Math.Sin(3 * Dm - Ms - Mm)
                - 0.20134 * Math.Sin(4 * Dm - Mm + 2 * Fm)
                - 0.19311 * Math.Sin(2 * Ms - 2 * Mm)
                - 0.18576 * Math.Sin(2 * Dm + 2 * Ms)
                - 0.16977 * Math.Sin(4 * Dm - 2 * Mm + 2 * Fm)
                - 0.13636 * Math.Sin(Dm - Ms - Mm)
                - 0.12812 * Math.Sin(Dm - 3 * Mm)
                - 0.12386 * Math.Sin(2 * Dm + 2 * Mm + 2 * Fm)
                - 0.12073 * Math.Sin(Dm - Ms + Mm)
                - 0.10136 * Math.Sin(3 * Ms)
                - 0.09154 * Math.Sin(2 * Dm - 3 * Mm - 2 * Fm)
                - 0.085 * Math.Sin(4 * Dm + 2 * Fm)
                - 0.08311 * Math.Sin(3 * Dm - Ms - 2 * Mm)
                - 0.08282 * Math.Sin(Ms + Mm - 2 * Fm)
                - 0.08049 * Math.Sin(Ms - Mm + 2 * Fm)
                - 0.08019 * Math.Sin(Mm - 4 * Fm)
                - 0.07518 * Math.Sin(2 * Dm - 4 * Fm)
                - 0.07373 * Math.Sin(2 * Dm - Ms + Mm + 2 * Fm)
                - 0.06601 * Math.Sin(4 * Dm + Mm - 2 * Fm)
                - 0.06513 * Math.Sin(2 * Ms + 2 * Mm)
                - 0.06103 * Math.Sin(2 * Dm - Ms - Mm - 2 * Fm)
                - 0.05725 * Math.Sin(5 * Dm - 2 * Mm)
                - 0.05684 * Math.Sin(3 * Mm - 2 * Fm)
                - 0.05142 * Math.Sin(3 * Ms - Mm)
                - 0.0507 * Math.Sin(4 * Dm + Ms + Mm)
                - 0.04702 * Math.Sin(Ms - 4 * Mm)
                - 0.04442 * Math.Sin(3 * Dm - 3 * Mm)
                - 0.04189 * Math.Sin(3 * Dm + Ms - 2 * Mm)
                - 0.04074 * Math.Sin(Dm + 3 * Mm)
                - 0.04012 * Math.Sin(Dm + Mm - 2 * Fm)
                - 0.03968 * Math.Sin(Dm + 2 * Ms)
                - 0.03947 * Math.Sin(Ms + 4 * Mm)
                - 0.03587 * Math.Sin(Dm + Ms + 2 * Fm)
                - 0.03514 * Math.Sin(4 * Dm + 2 * Ms - 2 * Mm)
                - 0.03336 * Math.Sin(2 * Dm + 3 * Mm - 2 * Fm)
                - 0.02979 * Math.Sin(3 * Dm - Mm - 2 * Fm)
                - 0.02887 * Math.Sin(2 * Dm - Ms + 2 * Mm - 2 * Fm)
                - 0.02804 * Math.Sin(2 * Dm - Ms - 2 * Mm - 2 * Fm)
                - 0.02676 * Math.Sin(2 * Dm + Ms + 3 * Mm)
                - 0.02602 * Math.Sin(4 * Mm + 2 * Fm)
                - 0.02391 * Math.Sin(4 * Dm - 2 * Fm)
                - 0.02379 * Math.Sin(Dm - Mm - 2 * Fm)
                - 0.02349 * Math.Sin(2 * Dm + 2 * Ms - 2 * Fm)
                - 0.02273 * Math.Sin(4 * Dm - Ms - Mm + 2 * Fm)
                - 0.02171 * Math.Sin(4 * Dm + 2 * Ms - Mm)
                - 0.02157 * Math.Sin(2 * Dm - Ms - 2 * Mm + 2 * Fm)
                - 0.01948 * Math.Sin(3 * Dm - Ms - 2 * Fm)
                - 0.01875 * Math.Sin(4 * Dm + Ms - Mm - 2 * Fm)
                - 0.01816 * Math.Sin(2 * Dm - 2 * Ms + 2 * Fm)
                - 0.01796 * Math.Sin(3 * Ms + Mm)
                - 0.01781 * Math.Sin(4 * Dm + Mm + 2 * Fm)
                - 0.01686 * Math.Sin(5 * Dm - 3 * Mm)
                - 0.01644 * Math.Sin(2 * Dm - 2 * Ms + Mm - 2 * Fm)
                - 0.01541 * Math.Sin(2 * Dm - 2 * Ms - Mm + 2 * Fm)
                - 0.01533 * Math.Sin(4 * Dm - Ms - 2 * Mm + 2 * Fm)
                - 0.01514 * Math.Sin(2 * Ms - 3 * Mm)
                - 0.01483 * Math.Sin(Dm - Ms + 2 * Mm)
                - 0.0135 * Math.Sin(5 * Dm - Mm)
                - 0.01343 * Math.Sin(2 * Dm + 2 * Ms + Mm)
                - 0.01332 * Math.Sin(2 * Dm + 3 * Mm + 2 * Fm)
                - 0.01282 * Math.Sin(6 * Dm + Ms - 2 * Mm)
                - 0.01281 * Math.Sin(Dm - Ms - 2 * Fm)
                - 0.01182 * Math.Sin(3 * Dm - 2 * Ms - Mm)
                - 0.01114 * Math.Sin(4 * Dm - Ms + 2 * Fm)
                - 0.01077 * Math.Sin(2 * Dm - 4 * Mm - 2 * Fm)
                - 0.01064 * Math.Sin(6 * Dm + Ms - Mm)
                - 0.01062 * Math.Sin(3 * Dm + Mm - 2 * Fm)
                - 0.01007 * Math.Sin(2 * Dm - Ms + 2 * Mm + 2 * Fm)
                - 0.0098 * Math.Sin(4 * Dm + 2 * Mm - 2 * Fm)
                - 0.00955 * Math.Sin(Dm - 4 * Mm)
                - 0.00944 * Math.Sin(2 * Dm + 2 * Ms - 3 * Mm)
                - 0.00934 * Math.Sin(4 * Dm - 3 * Mm + 2 * Fm)
                - 0.0085 * Math.Sin(2 * Dm - Mm - 4 * Fm)
                - 0.00849 * Math.Sin(Dm + 2 * Ms + Mm)
                - 0.00732 * Math.Sin(4 * Dm - Ms + Mm - 2 * Fm)
                - 0.00694 * Math.Sin(Dm - Ms - 2 * Mm)
                - 0.00693 * Math.Sin(5 * Dm - Ms - 2 * Mm)
                - 0.00668 * Math.Sin(4 * Dm + Ms + 2 * Mm)
                - 0.00659 * Math.Sin(Dm + Ms + Mm + 2 * Fm)
                - 0.00654 * Math.Sin(2 * Dm + 2 * Ms - Mm - 2 * Fm)
                - 0.00623 * Math.Sin(3 * Dm + Ms - 3 * Mm)
                - 0.00509 * Math.Sin(6 * Dm - 2 * Mm + 2 * Fm)
                - 0.00478 * Math.Sin(6 * Dm + Ms - 3 * Mm)
                - 0.00434 * Math.Sin(2 * Dm - 2 * Ms - Mm - 2 * Fm)
                - 0.00431 * Math.Sin(4 * Dm - 5 * Mm)
                - 0.00416 * Math.Sin(3 * Ms - 2 * Mm)
                - 0.00399 * Math.Sin(3 * Dm - 2 * Ms - 2 * Mm)
                - 0.00396 * Math.Sin(6 * Dm + Ms)
                - 0.00389 * Math.Sin(3 * Dm + 2 * Mm)
                - 0.00378 * Math.Sin(2 * Dm - 2 * Ms + Mm + 2 * Fm)
                - 0.00369 * Math.Sin(4 * Dm + 2 * Ms - 3 * Mm)
                - 0.00365 * Math.Sin(2 * Dm - Ms - 3 * Mm - 2 * Fm)
                - 0.00359 * Math.Sin(6 * Dm - Mm + 2 * Fm)
                - 0.00355 * Math.Sin(2 * Ms - 2 * Fm)
                - 0.00354 * Math.Sin(4 * Mm - 2 * Fm)
                - 0.00346 * Math.Sin(2 * Dm + Ms - 2 * Mm - 2 * Fm)
                - 0.00341 * Math.Sin(2 * Ms + 3 * Mm)
                - 0.00335 * Math.Sin(5 * Dm - Mm - 2 * Fm)
                - 0.00332 * Math.Sin(Ms - 5 * Mm)
                - 0.003 * Math.Sin(Dm + 2 * Ms - Mm)
                - 0.00297 * Math.Sin(3 * Dm - Ms - 3 * Mm)
                - 0.00287 * Math.Sin(Ms + 5 * Mm)
                - 0.00287 * Math.Sin(6 * Dm - 3 * Mm + 2 * Fm)
                - 0.00286 * Math.Sin(2 * Dm - Ms - 4 * Fm)
                - 0.00285 * Math.Sin(Dm + 4 * Mm)
                - 0.00274 * Math.Sin(4 * Dm + 2 * Mm + 2 * Fm)
                - 0.00251 * Math.Sin(4 * Dm - Ms + Mm + 2 * Fm)
                - 0.00247 * Math.Sin(2 * Dm + 4 * Mm - 2 * Fm)
                - 0.00236 * Math.Sin(2 * Dm + Ms + 4 * Mm)
                - 0.00232 * Math.Sin(2 * Dm - Ms + 3 * Mm - 2 * Fm)
                - 0.00228 * Math.Sin(2 * Dm + Ms - Mm - 2 * Fm)
                - 0.00214 * Math.Sin(6 * Dm - 2 * Fm)
                - 0.00212 * Math.Sin(Dm - Ms + Mm - 2 * Fm)
                - 0.00208 * Math.Sin(4 * Dm + 2 * Ms)
                - 0.00201 * Math.Sin(5 * Mm + 2 * Fm)
                - 0.002 * Math.Sin(2 * Dm + 2 * Ms + Mm - 2 * Fm)
                - 0.00191 * Math.Sin(3 * Dm + 2 * Ms)
                - 0.00189 * Math.Sin(3 * Dm - Ms - Mm - 2 * Fm)
                - 0.00189 * Math.Sin(5 * Dm - Ms - 3 * Mm)
                - 0.00188 * Math.Sin(2 * Dm + 3 * Ms - Mm)
                - 0.00174 * Math.Sin(3 * Dm - 4 * Mm)
                - 0.0016 * Math.Sin(4 * Dm - 2 * Ms - Mm + 2 * Fm)
                - 0.00157 * Math.Sin(Dm + Ms + Mm - 2 * Fm)
                - 0.00154 * Math.Sin(5 * Dm - Ms - Mm)
                - 0.00149 * Math.Sin(Dm - Ms + 3 * Mm)
                - 0.00142 * Math.Sin(Dm - 2 * Mm + 2 * Fm)
                - 0.00138 * Math.Sin(3 * Dm + Ms - Mm + 2 * Fm)
                - 0.00137 * Math.Sin(5 * Dm - 2 * Fm)
                - 0.00133 * Math.Sin(2 * Dm - 2 * Ms + 2 * Mm - 2 * Fm)
                - 0.00132 * Math.Sin(6 * Dm + 2 * Fm)
                - 0.00131 * Math.Sin(2 * Dm + 4 * Mm + 2 * Fm)
                - 0.00128 * Math.Sin(4 * Ms)
                - 0.00127 * Math.Sin(3 * Dm + 2 * Ms - Mm)
                - 0.00121 * Math.Sin(4 * Dm - Ms + 2 * Mm - 2 * Fm)
                - 0.00119 * Math.Sin(2 * Ms - 4 * Mm)
                - 0.00117 * Math.Sin(2 * Dm - Ms + 3 * Mm + 2 * Fm)
                - 0.00116 * Math.Sin(2 * Dm + Ms - 3 * Mm - 2 * Fm)
                - 0.00111 * Math.Sin(2 * Dm - 2 * Ms - 2 * Mm - 2 * Fm)
                - 0.00111 * Math.Sin(2 * Dm - 5 * Mm - 2 * Fm)
                - 0.00109 * Math.Sin(4 * Dm + 3 * Mm - 2 * Fm)
                - 0.00108 * Math.Sin(4 * Ms - Mm)
                - 0.00102 * Math.Sin(Dm + 2 * Ms + 2 * Mm)
                - 0.00102 * Math.Sin(3 * Dm - 2 * Ms - 2 * Fm)
                - 0.001 * Math.Sin(Dm - Ms - Mm - 2 * Fm)
                - 0.00098 * Math.Sin(7 * Dm - 3 * Mm);

            // Perturbations planétaires
            sLong = sLong + 14.2488 * Math.Sin(18 * l2 - 16 * l3 - Mm + 26.54261 / fr)
                + 1.1431 * Math.Sin(2 * l3 - 2 * l5 + 2 * Dm - Mm + 180.11977 / fr)
                + 0.9011 * Math.Sin(4 * l3 - 8 * l4 + 3 * l5 + 285.98707 / fr)
                + 0.8216 * Math.Sin(l2 - l3 + 180.00988 / fr)
                + 0.7881 * Math.Sin(18 * l2 - 16 * l3 - 2 * Mm + 26.54324 / fr)
                + 0.7393 * Math.Sin(18 * l2 - 16 * l3 + 26.5456 / fr)
                + 0.6437 * Math.Sin(3 * l2 - 3 * l3 + 2 * Dm - Mm + 179.98144 / fr)
                + 0.6388 * Math.Sin(l3 - l5 + 1.2289 / fr)
                + 0.5634 * Math.Sin(10 * l2 - 3 * l3 - Mm + 333.30551 / fr)
                + 0.4453 * Math.Sin(2 * l3 - 3 * l5 + 2 * Dm - Mm + 10.07001 / fr)
                + 0.3436 * Math.Sin(2 * l2 - 3 * l3 + 269.95393 / fr)
                + 0.3246 * Math.Sin(l3 - 2 * l4 + 318.13776 / fr)
                + 0.3016 * Math.Sin(2 * l2 - 2 * l3 + 0.20448 / fr)
                + 7.06304 * Math.Sin(Lp - Fm + 0.00094 / fr)
                + 0.49331 * Math.Sin(Lp + Mm - Fm + 0.00127 / fr)
                + 0.49141 * Math.Sin(Lp - Mm - Fm + 0.00127 / fr)
                + 0.36061 * Math.Sin(Lp + Fm + 0.00071 / fr)
                + 0.09642 * Math.Sin(Lp + 2 * Dm - Fm + 0.0009 / fr)
                + 0.06569 * Math.Sin(Lp - 2 * Dm - Fm + 0.001 / fr)
                + 0.06456 * Math.Sin(Lp + 2 * Dm - Mm - Fm + 0.00042 / fr)
                + 0.05036 * Math.Sin(Lp - Mm + Fm + 0.00051 / fr)
                + 0.04962 * Math.Sin(Lp - 2 * Dm + Mm - Fm + 0.00029 / fr)
                + 0.04746 * Math.Sin(Lp - 2 * Dm + Fm + 0.00076 / fr)
                + 0.03838 * Math.Sin(Lp + Mm + Fm + 0.0007 / fr)
                + 0.03638 * Math.Sin(2 * Lp - 2 * Fm + 180 / fr)
                + 0.03402 * Math.Sin(Lp + 2 * Mm - Fm + 0.00126 / fr)
                + 0.03279 * Math.Sin(Lp - 2 * Mm - Fm + 0.00128 / fr)
                + 0.02206 * Math.Sin(2 * Dm - Mm)
                + 0.01492 * Math.Sin(Lp - 3 * Fm + 180.00086 / fr)
                + 0.01234 * Math.Sin(Lp + 2 * Dm + Mm - Fm + 0.00102 / fr);

            // Sums three angles in radians: the reduced mean longitude Lm, the series sLong
            // converted from arcseconds (÷ 3600 to degrees, then ÷ fr to radians), and the
            // nutation dPsi converted by Sa. For example, sLong = 22639.55″ adds 6.2888°, about
            // 0.10976 rad, and dPsi = −17.2″ adds about −8.34e−5 rad.
            double LongLune = Lm + sLong / 3600 / fr + dPsi * Sa;
            // Brought into 0 to 2π: Lm is negative before 2000, and the series can carry the sum
            // past a whole turn.
            LongLune = LongLune - d2rad * Math.Floor(LongLune / d2rad);

            // longDeg lies in [0°, 360°) because LongLune was reduced with Math.Floor, so the
            // Truncate calls below act as floors.
            double longDeg = LongLune * fr;
            // Minutes and seconds are successive fractional parts times 60. For example, longDeg =
            // 123.456 gives mn = 27.36 and sec ≈ 21.6.
            double mn = (longDeg - Math.Truncate(longDeg)) * 60;
            double sec = (mn - Math.Truncate(mn)) * 60;
            // Numbers are turned into text with the current culture, so the decimal separator in
            // the seconds follows the thread's culture. The seconds expression adds 0.005 and then
            // rounds to one decimal with Math.Round: sec = 21.6 becomes 21.605, which is shown as
            // 21.6.
            lune.pLongitudeDMS = "Longitude = " + Math.Truncate(longDeg) + "°" +
                Math.Truncate(mn) + "'" + Math.Round((sec * 100 + 0.5) / 100, 1) + "''";

            // Latitude de la Lune (en secondes d'arc)
            double sLat = 18461.4 * Math.Sin(Fm)
                - 6.29664 * Math.Sin(3 * Fm)
                + 2.79871 * Math.Sin(Mm - 3 * Fm)
                + 999.70079 * Math.Sin(Mm - Fm)
                + 1010.1743 * Math.Sin(Mm + Fm)
                - 1.01941 * Math.Sin(Mm + 3 * Fm)
                - 0.13035 * Math.Sin(2 * Mm - 3 * Fm)
                + 31.75985 * Math.Sin(2 * Mm - Fm)
                + 61.91229 * Math.Sin(2 * Mm + Fm)
                - 0.11787 * Math.Sin(2 * Mm + 3 * Fm)
                + 1.58131 * Math.Sin(3 * Mm - Fm)
                + 3.98407 * Math.Sin(3 * Mm + Fm)
                - 0.01181 * Math.Sin(3 * Mm + 3 * Fm)
                + 0.09157 * Math.Sin(4 * Mm - Fm)
                + 0.26325 * Math.Sin(4 * Mm + Fm)
                + 0.01768 * Math.Sin(5 * Mm + Fm)
                - 0.07479 * Math.Sin(Ms - 3 * Mm - Fm)
                - 0.02365 * Math.Sin(Ms - 3 * Mm + Fm)
                - 0.79322 * Math.Sin(Ms - 2 * Mm - Fm)
                - 0.30129 * Math.Sin(Ms - 2 * Mm + Fm)
                - 6.73173 * Math.Sin(Ms - Mm - Fm)
                - 5.6326 * Math.Sin(Ms - Mm + Fm)
                - 4.83983 * Math.Sin(Ms - Fm)
                - 6.46036 * Math.Sin(Ms + Fm)
                + 0.01157 * Math.Sin(Ms + 3 * Fm)
                - 5.07614 * Math.Sin(Ms + Mm - Fm)
                - 5.31151 * Math.Sin(Ms + Mm + Fm)
                - 0.31292 * Math.Sin(Ms + 2 * Mm - Fm)
                - 0.63884 * Math.Sin(Ms + 2 * Mm + Fm)
                - 0.02419 * Math.Sin(Ms + 3 * Mm - Fm)
                - 0.06176 * Math.Sin(Ms + 3 * Mm + Fm)
                - 0.01571 * Math.Sin(2 * Ms - 2 * Mm - Fm)
                - 0.11335 * Math.Sin(2 * Ms - Mm - Fm)
                - 0.09511 * Math.Sin(2 * Ms - Mm + Fm)
                - 0.01801 * Math.Sin(2 * Ms - Fm)
                - 0.05729 * Math.Sin(2 * Ms + Fm)
                - 0.06187 * Math.Sin(2 * Ms + Mm - Fm)
                - 0.05504 * Math.Sin(2 * Ms + Mm + Fm)
                + 0.01031 * Math.Sin(Dm - Ms - Mm - Fm)
                - 0.01346 * Math.Sin(Dm - Ms - Fm)
                - 0.01829 * Math.Sin(Dm - Ms + Fm)
                - 0.02012 * Math.Sin(Dm - Ms + Mm - Fm)
                - 0.01255 * Math.Sin(Dm - 3 * Mm - Fm)
                - 0.10964 * Math.Sin(Dm - 2 * Mm - Fm)
                - 0.07846 * Math.Sin(Dm - 2 * Mm + Fm)
                - 0.42989 * Math.Sin(Dm - Mm - Fm)
                + 0.13928 * Math.Sin(Dm - Mm + Fm)
                - 0.03226 * Math.Sin(Dm - 3 * Fm)
                - 4.80578 * Math.Sin(Dm - Fm)
                - 5.36844 * Math.Sin(Dm + Fm)
                - 0.58893 * Math.Sin(Dm + Mm - Fm)
                - 0.66741 * Math.Sin(Dm + Mm + Fm)
                - 0.03636 * Math.Sin(Dm + 2 * Mm - Fm)
                - 0.06383 * Math.Sin(Dm + 2 * Mm + Fm)
                + 0.01597 * Math.Sin(Dm + Ms - 2 * Mm - Fm)
                + 0.0168 * Math.Sin(Dm + Ms - 2 * Mm + Fm)
                - 0.0559 * Math.Sin(Dm + Ms - Mm + Fm)
                + 0.80426 * Math.Sin(Dm + Ms - Fm)
                + 0.80263 * Math.Sin(Dm + Ms + Fm)
                + 0.03465 * Math.Sin(Dm + Ms + Mm - Fm)
                + 0.10176 * Math.Sin(Dm + Ms + Mm + Fm)
                + 0.01016 * Math.Sin(Dm + Ms + 2 * Mm + Fm)
                + 0.01042 * Math.Sin(2 * Dm - 3 * Ms - Mm + Fm)
                + 0.03647 * Math.Sin(2 * Dm - 3 * Ms - Fm)
                + 0.01603 * Math.Sin(2 * Dm - 3 * Ms + Fm)
                + 0.02285 * Math.Sin(2 * Dm - 2 * Ms - 2 * Mm - Fm)
                + 0.26865 * Math.Sin(2 * Dm - 2 * Ms - Mm - Fm)
                + 0.31474 * Math.Sin(2 * Dm - 2 * Ms - Mm + Fm)
                + 1.08587 * Math.Sin(2 * Dm - 2 * Ms - Fm)
                + 0.38353 * Math.Sin(2 * Dm - 2 * Ms + Fm)
                + 0.06915 * Math.Sin(2 * Dm - 2 * Ms + Mm - Fm)
                + 0.05848 * Math.Sin(2 * Dm - 2 * Ms + Mm + Fm)
                + 0.05502 * Math.Sin(2 * Dm - Ms - 3 * Mm - Fm)
                + 0.65025 * Math.Sin(2 * Dm - Ms - 2 * Mm - Fm)
                - 0.06208 * Math.Sin(2 * Dm - Ms - 2 * Mm + Fm)
                + 0.01034 * Math.Sin(2 * Dm - Ms - Mm - 3 * Fm)
                + 7.43488 * Math.Sin(2 * Dm - Ms - Mm - Fm)
                + 8.86853 * Math.Sin(2 * Dm - Ms - Mm + Fm)
                - 0.01177 * Math.Sin(2 * Dm - Ms - Mm + 3 * Fm)
                + 0.08815 * Math.Sin(2 * Dm - Ms - 3 * Fm)
                + 29.57794 * Math.Sin(2 * Dm - Ms - Fm)
                + 7.95891 * Math.Sin(2 * Dm - Ms + Fm)
                - 0.01669 * Math.Sin(2 * Dm - Ms + Mm - 3 * Fm)
                + 1.76606 * Math.Sin(2 * Dm - Ms + Mm - Fm)
                + 1.13466 * Math.Sin(2 * Dm - Ms + Mm + Fm)
                + 0.12897 * Math.Sin(2 * Dm - Ms + 2 * Mm - Fm)
                + 0.12387 * Math.Sin(2 * Dm - Ms + 2 * Mm + Fm)
                + 0.01211 * Math.Sin(2 * Dm - Ms + 3 * Mm + Fm)
                + 0.01127 * Math.Sin(2 * Dm - 5 * Mm - Fm)
                + 0.13381 * Math.Sin(2 * Dm - 4 * Mm - Fm)
                + 0.02496 * Math.Sin(2 * Dm - 4 * Mm + Fm)
                + 1.51564 * Math.Sin(2 * Dm - 3 * Mm - Fm)
                + 0.25408 * Math.Sin(2 * Dm - 3 * Mm + Fm)
                + 0.02045 * Math.Sin(2 * Dm - 2 * Mm - 3 * Fm)
                + 15.56635 * Math.Sin(2 * Dm - 2 * Mm - Fm)
                - 1.62443 * Math.Sin(2 * Dm - 2 * Mm + Fm)
                - 0.06561 * Math.Sin(2 * Dm - 2 * Mm + 3 * Fm)
                + 0.32907 * Math.Sin(2 * Dm - Mm - 3 * Fm)
                + 166.57528 * Math.Sin(2 * Dm - Mm - Fm)
                + 199.48515 * Math.Sin(2 * Dm - Mm + Fm)
                - 0.24484 * Math.Sin(2 * Dm - Mm + 3 * Fm)
                + 2.18637 * Math.Sin(2 * Dm - 3 * Fm)
                + 623.65783 * Math.Sin(2 * Dm - Fm)
                + 117.26161 * Math.Sin(2 * Dm + Fm)
                - 0.14453 * Math.Sin(2 * Dm + 3 * Fm)
                - 0.29116 * Math.Sin(2 * Dm + Mm - 3 * Fm)
                + 33.35743 * Math.Sin(2 * Dm + Mm - Fm)
                + 15.12165 * Math.Sin(2 * Dm + Mm + Fm)
                - 0.03038 * Math.Sin(2 * Dm + Mm + 3 * Fm)
                + 2.14618 * Math.Sin(2 * Dm + 2 * Mm - Fm)
                + 1.51976 * Math.Sin(2 * Dm + 2 * Mm + Fm)
                + 0.14642 * Math.Sin(2 * Dm + 3 * Mm - Fm)
                + 0.13795 * Math.Sin(2 * Dm + 3 * Mm + Fm)
                + 0.01027 * Math.Sin(2 * Dm + 4 * Mm - Fm)
                + 0.01186 * Math.Sin(2 * Dm + 4 * Mm + Fm)
                + 0.01818 * Math.Sin(2 * Dm + Ms - 3 * Mm - Fm)
                + 0.07913 * Math.Sin(2 * Dm + Ms - 2 * Mm - Fm)
                + 0.05429 * Math.Sin(2 * Dm + Ms - 2 * Mm + Fm)
                - 0.79105 * Math.Sin(2 * Dm + Ms - Mm - Fm)
                - 1.31788 * Math.Sin(2 * Dm + Ms - Mm + Fm)
                - 0.05457 * Math.Sin(2 * Dm + Ms - 3 * Fm)
                - 12.0947 * Math.Sin(2 * Dm + Ms - Fm)
                - 1.26433 * Math.Sin(2 * Dm + Ms + Fm)
                - 0.82275 * Math.Sin(2 * Dm + Ms + Mm - Fm)
                - 0.23702 * Math.Sin(2 * Dm + Ms + Mm + Fm)
                - 0.06283 * Math.Sin(2 * Dm + Ms + 2 * Mm - Fm)
                - 0.03142 * Math.Sin(2 * Dm + Ms + 2 * Mm + Fm)
                - 0.01262 * Math.Sin(2 * Dm + 2 * Ms - 2 * Mm - Fm)
                - 0.10535 * Math.Sin(2 * Dm + 2 * Ms - Mm - Fm)
                - 0.1133 * Math.Sin(2 * Dm + 2 * Ms - Mm + Fm)
                - 0.13415 * Math.Sin(2 * Dm + 2 * Ms - Fm)
                - 0.01482 * Math.Sin(2 * Dm + 2 * Ms + Fm)
                - 0.02104 * Math.Sin(3 * Dm - Ms - Mm - Fm)
                - 0.01356 * Math.Sin(3 * Dm - Ms - Mm + Fm)
                - 0.02572 * Math.Sin(3 * Dm - Ms - Fm)
                - 0.03941 * Math.Sin(3 * Dm - 2 * Mm - Fm)
                - 0.04852 * Math.Sin(3 * Dm - 2 * Mm + Fm)
                - 0.30517 * Math.Sin(3 * Dm - Mm - Fm)
                - 0.20593 * Math.Sin(3 * Dm - Mm + Fm)
                - 0.01009 * Math.Sin(3 * Dm - 3 * Fm)
                - 0.35183 * Math.Sin(3 * Dm - Fm)
                - 0.0284 * Math.Sin(3 * Dm + Fm)
                - 0.03611 * Math.Sin(3 * Dm + Mm - Fm)
                + 0.01321 * Math.Sin(3 * Dm + Ms - Mm - Fm)
                + 0.02083 * Math.Sin(3 * Dm + Ms - Mm + Fm)
                + 0.03436 * Math.Sin(3 * Dm + Ms - Fm)
                + 0.01351 * Math.Sin(3 * Dm + Ms + Fm)
                + 0.0123 * Math.Sin(4 * Dm - 2 * Ms - 2 * Mm + Fm)
                + 0.03462 * Math.Sin(4 * Dm - 2 * Ms - Mm - Fm)
                + 0.0238 * Math.Sin(4 * Dm - 2 * Ms - Mm + Fm)
                + 0.02899 * Math.Sin(4 * Dm - 2 * Ms - Fm)
                + 0.0127 * Math.Sin(4 * Dm - 2 * Ms + Fm)
                + 0.05251 * Math.Sin(4 * Dm - Ms - 2 * Mm - Fm)
                + 0.21376 * Math.Sin(4 * Dm - Ms - 2 * Mm + Fm)
                + 0.5958 * Math.Sin(4 * Dm - Ms - Mm - Fm)
                + 0.33882 * Math.Sin(4 * Dm - Ms - Mm + Fm)
                + 0.41496 * Math.Sin(4 * Dm - Ms - Fm)
                + 0.15791 * Math.Sin(4 * Dm - Ms + Fm)
                + 0.05686 * Math.Sin(4 * Dm - Ms + Mm - Fm)
                + 0.03009 * Math.Sin(4 * Dm - Ms + Mm + Fm)
                + 0.02174 * Math.Sin(4 * Dm - 3 * Mm + Fm)
                + 0.63371 * Math.Sin(4 * Dm - 2 * Mm - Fm)
                + 2.41389 * Math.Sin(4 * Dm - 2 * Mm + Fm)
                + 6.57962 * Math.Sin(4 * Dm - Mm - Fm)
                + 2.9985 * Math.Sin(4 * Dm - Mm + Fm)
                + 0.06257 * Math.Sin(4 * Dm - 3 * Fm)
                + 3.67449 * Math.Sin(4 * Dm - Fm)
                + 1.19188 * Math.Sin(4 * Dm + Fm)
                + 0.47338 * Math.Sin(4 * Dm + Mm - Fm)
                + 0.21259 * Math.Sin(4 * Dm + Mm + Fm)
                + 0.04834 * Math.Sin(4 * Dm + 2 * Mm - Fm)
                + 0.02828 * Math.Sin(4 * Dm + 2 * Mm + Fm)
                - 0.02957 * Math.Sin(4 * Dm + Ms - 2 * Mm + Fm)
                - 0.17191 * Math.Sin(4 * Dm + Ms - Mm - Fm)
                - 0.05097 * Math.Sin(4 * Dm + Ms - Mm + Fm)
                - 0.11308 * Math.Sin(4 * Dm + Ms - Fm)
                - 0.02549 * Math.Sin(4 * Dm + Ms + Fm)
                - 0.01692 * Math.Sin(4 * Dm + Ms + Mm - Fm)
                - 0.01049 * Math.Sin(5 * Dm - Mm - Fm)
                + 0.01091 * Math.Sin(6 * Dm - Ms - 2 * Mm - Fm)
                + 0.01486 * Math.Sin(6 * Dm - Ms - Mm - Fm)
                + 0.03118 * Math.Sin(6 * Dm - 3 * Mm + Fm)
                + 0.08096 * Math.Sin(6 * Dm - 2 * Mm - Fm)
                + 0.05963 * Math.Sin(6 * Dm - 2 * Mm + Fm)
                + 0.09403 * Math.Sin(6 * Dm - Mm - Fm)
                + 0.04217 * Math.Sin(6 * Dm - Mm + Fm)
                + 0.03674 * Math.Sin(6 * Dm - Fm)
                + 0.01465 * Math.Sin(6 * Dm + Fm);

            // Perturbations planétaires
            sLat = sLat + 8.045 * Math.Sin(Lp + 180 / fr)
                + 0.416 * Math.Sin(Lp + Mm + 180 / fr)
                + 0.456 * Math.Sin(Lp - Mm)
                + 0.326 * Math.Sin(Lp - 2 * Fm)
                + 0.63 * Math.Sin(18 * l2 - 16 * l3 - Mm + Fm + 26.54 / fr)
                + 0.63 * Math.Sin(18 * l2 - 16 * l3 - Mm - Fm + 26.54 / fr)
                + 0.14 * Math.Sin(l3 + Dm + 291.98 / fr)
                + 0.07 * Math.Sin(18 * l2 - 16 * l3 - 2 * Mm - Fm + 26.54 / fr)
                + 0.067 * Math.Sin(18 * l2 - 16 * l3 + Fm + 26.54 / fr)
                + 0.067 * Math.Sin(5 * l2 - 6 * l3 + 2 * Dm - Fm + 272.3 / fr)
                + 1.375 * Math.Sin(l3 + Dm + 275.13 / fr)
                + 0.078 * Math.Sin(l3 + Dm - Mm + 95.13 / fr)
                - 0.063144 / fr * Math.Sin(183.3 / fr + 483202 / fr * t);

            // sLat combines the main latitude series (led by 18461.4″ on sin(Fm), about 5.13°)
            // with the planetary terms. Dividing by 3600 and by fr turns it into radians. LatLune
            // keeps its sign and feeds the latitude text, right ascension, declination and
            // elongation.
            double LatLune = sLat / 3600 / fr;

            // The absolute value is taken before splitting into degrees, minutes and seconds,
            // because Truncate on a negative angle would make every part negative. With the sign
            // carried separately in s, −3.5° becomes 3°30'.
            double latDeg = Math.Abs(LatLune * fr);
            mn = (latDeg - Math.Truncate(latDeg)) * 60;
            sec = (mn - Math.Truncate(mn)) * 60;

            // s holds the sign prefix. It is reused for the declination further down, after
            // pLatitudeDMS has already been built from it.
            string s;
            // A latitude of exactly zero is shown with "+".
            if (LatLune < 0) s = "-";
            else s = "+";

            // Seconds are rounded to two decimals here, one more than in the longitude text, using
            // the same add-0.005-then-Math.Round expression.
            lune.pLatitudeDMS = s + Math.Truncate(latDeg) + "°" +
                Math.Truncate(mn) + "'" + Math.Round((sec * 100 + 0.5) / 100, 2) + "''";

            // Distance Terre-Lune en km
            double distance = 385000.56 - 3.14837 * Math.Cos(2 * Fm) + 79.66183 * Math.Cos(Mm - 2 * Fm)
                - 20905.32206 * Math.Cos(Mm) - 0.10326 * Math.Cos(Mm + 2 * Fm)
                - 4.42124 * Math.Cos(2 * Mm - 2 * Fm) - 569.92332 * Math.Cos(2 * Mm)
                - 23.21032 * Math.Cos(3 * Mm) - 1.11693 * Math.Cos(4 * Mm)
                - 0.42242 * Math.Cos(Ms - 3 * Mm) - 7.00293 * Math.Cos(Ms - 2 * Mm)
                - 129.62476 * Math.Cos(Ms - Mm) + 0.33465 * Math.Cos(Ms - Mm + 2 * Fm)
                - 0.18568 * Math.Cos(Ms - 2 * Fm) + 48.89 * Math.Cos(Ms)
                - 0.15803 * Math.Cos(Ms + 2 * Fm) - 0.2481 * Math.Cos(Ms + Mm - 2 * Fm)
                + 104.75896 * Math.Cos(Ms + Mm) + 5.75105 * Math.Cos(Ms + 2 * Mm)
                + 0.35509 * Math.Cos(Ms + 3 * Mm) - 0.13618 * Math.Cos(2 * Ms - 2 * Mm)
                - 2.11728 * Math.Cos(2 * Ms - Mm) + 1.06575 * Math.Cos(2 * Ms)
                + 1.16562 * Math.Cos(2 * Ms + Mm) + 0.1141 * Math.Cos(Dm - Ms - Mm)
                + 0.49757 * Math.Cos(Dm - Ms) + 0.10998 * Math.Cos(Dm - Ms + Mm)
                - 1.73852 * Math.Cos(Dm - 2 * Mm) - 8.37909 * Math.Cos(Dm - Mm)
                - 0.79564 * Math.Cos(Dm - 2 * Fm) + 108.74265 * Math.Cos(Dm)
                + 6.32199 * Math.Cos(Dm + Mm) + 0.37852 * Math.Cos(Dm + 2 * Mm)
                + 0.33226 * Math.Cos(Dm + Ms - 2 * Mm) + 0.85127 * Math.Cos(Dm + Ms - Mm)
                - 16.67533 * Math.Cos(Dm + Ms) - 0.93335 * Math.Cos(Dm + Ms + Mm)
                - 0.14808 * Math.Cos(2 * Dm - 3 * Ms - Mm) - 0.41076 * Math.Cos(2 * Dm - 3 * Ms)
                + 0.34304 * Math.Cos(2 * Dm - 2 * Ms - 2 * Mm) - 4.95049 * Math.Cos(2 * Dm - 2 * Ms - Mm)
                - 9.88519 * Math.Cos(2 * Dm - 2 * Ms) - 0.65758 * Math.Cos(2 * Dm - 2 * Ms + Mm)
                + 0.49506 * Math.Cos(2 * Dm - Ms - 3 * Mm) + 10.05654 * Math.Cos(2 * Dm - Ms - 2 * Mm)
                + 0.32336 * Math.Cos(2 * Dm - Ms - Mm - 2 * Fm) - 152.14314 * Math.Cos(2 * Dm - Ms - Mm)
                + 0.657 * Math.Cos(2 * Dm - Ms - 2 * Fm) - 204.59357 * Math.Cos(2 * Dm - Ms)
                + 0.20942 * Math.Cos(2 * Dm - Ms + Mm - 2 * Fm) - 12.83185 * Math.Cos(2 * Dm - Ms + Mm)
                - 0.84883 * Math.Cos(2 * Dm - Ms + 2 * Mm) + 0.77854 * Math.Cos(2 * Dm - 4 * Mm)
                + 14.40262 * Math.Cos(2 * Dm - 3 * Mm) + 0.47263 * Math.Cos(2 * Dm - 2 * Mm - 2 * Fm)
                + 246.15768 * Math.Cos(2 * Dm - 2 * Mm) + 0.77405 * Math.Cos(2 * Dm - 2 * Mm + 2 * Fm)
                + 8.7517 * Math.Cos(2 * Dm - Mm - 2 * Fm) - 3699.10468 * Math.Cos(2 * Dm - Mm)
                + 0.59633 * Math.Cos(2 * Dm - Mm + 2 * Fm) + 10.32129 * Math.Cos(2 * Dm - 2 * Fm)
                - 2955.9665 * Math.Cos(2 * Dm) + 4.13118 * Math.Cos(2 * Dm + Mm - 2 * Fm)
                - 170.73274 * Math.Cos(2 * Dm + Mm) + 0.28399 * Math.Cos(2 * Dm + 2 * Mm - 2 * Fm)
                - 10.44472 * Math.Cos(2 * Dm + 2 * Mm) - 0.66968 * Math.Cos(2 * Dm + 3 * Mm)
                + 0.16858 * Math.Cos(2 * Dm + Ms - 3 * Mm) + 0.14368 * Math.Cos(2 * Dm + Ms - 2 * Mm)
                + 24.20935 * Math.Cos(2 * Dm + Ms - Mm) - 0.13572 * Math.Cos(2 * Dm + Ms - 2 * Fm)
                + 30.82498 * Math.Cos(2 * Dm + Ms) + 2.6165 * Math.Cos(2 * Dm + Ms + Mm)
                + 0.21252 * Math.Cos(2 * Dm + Ms + 2 * Mm) - 0.10888 * Math.Cos(2 * Dm + 2 * Ms - 2 * Mm)
                + 2.3538 * Math.Cos(2 * Dm + 2 * Ms - Mm) + 0.14764 * Math.Cos(2 * Dm + 2 * Ms)
                + 0.2556 * Math.Cos(3 * Dm - Ms - Mm) - 0.15708 * Math.Cos(3 * Dm - Ms)
                + 0.86243 * Math.Cos(3 * Dm - 2 * Mm) + 3.25823 * Math.Cos(3 * Dm - Mm)
                + 0.20099 * Math.Cos(3 * Dm - 2 * Fm) - 1.41893 * Math.Cos(3 * Dm)
                - 0.21259 * Math.Cos(3 * Dm + Ms - Mm) - 0.10766 * Math.Cos(3 * Dm + Ms)
                - 0.10834 * Math.Cos(4 * Dm - 2 * Ms - 2 * Mm) - 0.27906 * Math.Cos(4 * Dm - 2 * Ms - Mm)
                - 0.12806 * Math.Cos(4 * Dm - 2 * Ms) - 1.897 * Math.Cos(4 * Dm - Ms - 2 * Mm)
                - 3.95812 * Math.Cos(4 * Dm - Ms - Mm) - 1.57145 * Math.Cos(4 * Dm - Ms)
                - 0.20286 * Math.Cos(4 * Dm - Ms + Mm) - 0.51423 * Math.Cos(4 * Dm - 3 * Mm)
                - 21.63627 * Math.Cos(4 * Dm - 2 * Mm) - 0.32176 * Math.Cos(4 * Dm - Mm - 2 * Fm)
                - 34.78245 * Math.Cos(4 * Dm - Mm) - 0.50793 * Math.Cos(4 * Dm - 2 * Fm)
                - 11.64993 * Math.Cos(4 * Dm) - 1.42255 * Math.Cos(4 * Dm + Mm)
                - 0.13922 * Math.Cos(4 * Dm + 2 * Mm) + 0.23696 * Math.Cos(4 * Dm + Ms - 2 * Mm)
                + 0.5788 * Math.Cos(4 * Dm + Ms - Mm) + 0.24453 * Math.Cos(4 * Dm + Ms)
                - 0.18316 * Math.Cos(6 * Dm - 3 * Mm) - 0.4225 * Math.Cos(6 * Dm - 2 * Mm)
                - 0.28663 * Math.Cos(6 * Dm - Mm);

            // distance is in km: the constant 385000.56 plus a cosine series whose largest term is
            // −20905.32206 cos(Mm). The text rounds half up to three decimals with Truncate(x ×
            // 1000 + 0.5) / 1000, so 384399.12345 becomes 384399.123, and then appends " kms".
            lune.pDistanceTerreLuneKMS = Math.Truncate(distance * 1000 + 0.5) / 1000 + " kms";

            // Parallaxe horizontale
            double parallaxe = Math.Asin(6378.136 / distance) * fr * 3600;
            // The line above gives asin(6378.136 / distance), with both values in km, converted to
            // arcseconds (radians × fr × 3600). Here it is rounded to three decimals. For a
            // distance of 384400 km the ratio is about 0.0165924 and the result about 3422.6″.
            parallaxe = Math.Truncate(parallaxe * 1000 + 0.5) / 1000;
            // Whole arcminutes: 3422.6 / 60 = 57.04, which gives 57.
            double pMinutes = Math.Truncate(parallaxe / 60);
            // The remaining arcseconds, rounded to three decimals: 3422.6 − 57 × 60 = 2.6, so the
            // text reads 57 ' 2.6''.
            lune.pParallaxeMS = pMinutes + " ' " + Math.Truncate((parallaxe - pMinutes * 60) * 1000 + 0.5) / 1000 + "''";

            // Ascension droite et déclinaison
            double ad = fr / 15 * Math.Atan((Math.Cos(eps) * Math.Sin(LongLune) - Math.Tan(LatLune) * Math.Sin(eps)) / Math.Cos(LongLune));
            // ad is fr / 15 times an Atan, which turns degrees into hours. Math.Atan returns only
            // −π/2 to π/2, so ad starts between −6 and 6 h, and these three steps restore the
            // quadrant. A negative value first gets 24 h added. When cos(LongLune) < 0 the true
            // angle lies in the opposite half-turn, so 12 h is added. Anything over 24 h then
            // loses 24 h. Trace: ad = −2 with cos(LongLune) < 0 goes to 22, then 34, then 10; with
            // cos(LongLune) > 0 it stays at 22.
            if (ad < 0) ad += 24;
            if (Math.Cos(LongLune) < 0) ad += 12;
            if (ad > 24) ad -= 24;

            // Delta starts as the sine of the declination, built from latitude, longitude and the
            // obliquity eps, all in radians.
            double Delta = Math.Sin(LatLune) * Math.Cos(eps) +
                    Math.Cos(LatLune) * Math.Sin(eps) * Math.Sin(LongLune);
            // Computes the arcsine as Atan(x / Sqrt(1 − x²)). For |x| < 1 this equals
            // Math.Asin(x). At x = ±1 the division by zero gives an infinity whose Atan is ±π/2,
            // the correct limit.
            Delta = Math.Atan(Delta / Math.Sqrt(-Delta * Delta + 1));
            // dec is in degrees, between −90 and 90.
            double dec = fr * Delta;

            // ad is at least zero after the quadrant steps, so these are the minutes and seconds
            // of time. For example, ad = 10.5 gives 10h30m0s.
            mn = (ad - Math.Truncate(ad)) * 60;
            sec = (mn - Math.Truncate(mn)) * 60;

            // Converts hours to radians, with 24 h mapping to 2π, so ad = 6 gives π/2.
            lune.pADrad = ad * Math.PI / 12;
            // Seconds of time are rounded half up to two decimals with Truncate(sec × 100 + 0.5) /
            // 100.0.
            lune.pAscensionHMS = Math.Truncate(ad) + "h" +
                Math.Truncate(mn) + "m" + Math.Truncate(sec * 100 + 0.5) / 100.0 +
                "s";

            // Uses the same absolute-value split as the latitude, so the minutes and seconds of
            // the declination are never negative.
            double decAbs = Math.Abs(dec);
            mn = (decAbs - Math.Truncate(decAbs)) * 60;
            sec = (mn - Math.Truncate(mn)) * 60;

            // Overwrites the latitude's sign in s. This works only because pLatitudeDMS was built
            // above; moving that assignment below this line would give the latitude the
            // declination's sign.
            if (dec < 0) s = "-";
            else s = "+";

            // Degrees back to radians.
            lune.pDecrad = dec * Math.PI / 180;
            // Builds the declination text, with seconds rounded half up to two decimals like the
            // right ascension.
            lune.pDeclinaisonDMS = s + Math.Truncate(decAbs) + "°" +
                Math.Truncate(mn) + "'" + Math.Truncate(sec * 100 + 0.5) / 100.0 + "''";

            // Elongation et fraction illuminée
            double cosE = Math.Cos(LatLune) * Math.Cos(LongLune - De2);
            // cosE starts as cos(latitude) × cos(Moon longitude − De2), the cosine of the
            // elongation. The Atan expression plus 2 × Atan(1), which is π/2, equals π/2 −
            // asin(x), that is acos(x), in [0, π]. At x = 1 the division by zero gives −∞, whose
            // Atan is −π/2, so the result is 0; at x = −1 the result is π.
            cosE = Math.Atan(-cosE / Math.Sqrt(-cosE * cosE + 1)) +
                         2 * Math.Atan(1);
            // elong is the Moon–Sun elongation in radians. It is both shown in the text and fed to
            // the phase angle.
            double elong = cosE;
    
            if (elong < 0) elong = elong + Math.PI;
            // Gives the phase angle in degrees: 180 minus the elongation in degrees, minus a small
            // correction scaled by sin(elong), Mm and the solar angle G. Trace with elong = 90°
            // and Mm = G = 0: 180 − 90 − 0.1468 = 89.8532°.
            double phase = 180 - elong * fr - 0.1468 * Math.Sin(elong) * ((1 - 0.0549 * Math.Sin(Mm)) /
                        (1 - 0.0167 * Math.Sin(G)));
            // Converted to radians for Math.Cos in the illuminated fraction.
            phase = phase / fr;

            // West when the Moon's longitude is behind the Sun's by less than half a turn, or
            // ahead of it by more than half a turn. This handles the wrap at 0/2π. Both longitudes
            // must be in radians for the comparisons with π.
            if ((LongLune < De2 && De2 - LongLune < Math.PI) ||
                    (LongLune > De2 && LongLune - De2 > Math.PI))
                    lune.pElongationString = "Ouest";
            else
                lune.pElongationString = "Est";

            // Reads pElongationString, so the east/west choice must be stored first. The
            // elongation is rounded half up to one decimal of a degree: π/2 gives 900.5, truncated
            // to 900, and is shown as 90.
            lune.pElongationD = "Elongation = " + Math.Truncate(elong * fr * 10 + 0.5) / 10 + "° " + lune.pElongationString;

            // Computes the illuminated fraction (1 + cos phase) / 2, rounded half up to three
            // decimals and scaled to a percentage. A phase of 89.8532° gives 0.501281, then 501,
            // then 0.501, then about 50.1. A phase of 0 gives 100 and a phase of π gives 0.
            lune.pFractionIlluminee = 100 * Math.Truncate(0.5 * (1 + Math.Cos(phase)) * 1000 + 0.5) / 1000;
            // Rounds the percentage half up to two decimals: 50.1 × 100 + 0.5 = 5010.5, truncated
            // to 5010, gives 50.1.
            lune.pFractionIlluminee = Math.Truncate(lune.pFractionIlluminee * 100 + 0.5) / 100.0;
        }
    }
}
