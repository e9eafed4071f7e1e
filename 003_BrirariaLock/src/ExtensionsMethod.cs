using System;
using System.Collections.Generic;

namespace Briraria.Lock
{
    /// <summary>
    /// کلاس توسعه متدهای برنامه قفل
    /// </summary>
    public static class ExtensionsMethod
    {
        /// <summary>
        /// متد حذف کاراکترهای اضافی از یک
        /// </summary>
        /// <param name="value">مقدار ورودی</param>
        /// <returns>خروجی مورد نظر</returns>
        public static string RemoveUseLessChar( this string value ) {
            // A null value throws inside the try and is swallowed, so the NullReferenceException
            // is thrown again by ToUpper below.
            try {
                char c;
                // Walks backwards so that Remove(i, 1) never shifts characters that have not been
                // checked yet.
                for ( int i = value.Length - 1 ; i >= 0 ; i-- ) {
                    c = char.ToUpper( value[ i ] );

                    // Keeps only ASCII letters and digits, compared in upper case. For example
                    // "ab-12 c" becomes "AB12C".
                    if ( c < 'A' || c > 'Z' )
                        if ( c < '0' || c > '9' )
                            value = value.Remove( i , 1 );
                }
            }
            catch {
                ;
            }
            return value.ToUpper();
        }
    }
}
