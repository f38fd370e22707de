namespace Controller {

    internal class ArrayUtilities {

        /// <summary>
        /// Search for delimiters in array.
        /// </summary>
        /// <param name="array">Target array.</param>
        /// <param name="delimiter">To search for the array.</param>
        /// <returns>If found, the index of the delimiter from the beginning of the array, otherwise -1.</returns>
        internal static int BinarySearch(byte[] array, byte[] delimiter) {
            // A delimiter longer than the array makes max negative, so the loop never runs and -1
            // is returned; an empty delimiter would fail on delimiter[0].
            var max = array.Length - delimiter.Length;
            var i = 0;
            var result = -1;
            // Despite the name this is a linear scan returning the first match, e.g. {1,2,3,2,3}
            // with {2,3} gives 1.
            for (; i <= max; i++) {
                if (array[i] == delimiter[0]) {
                    var length = delimiter.Length;
                    var j = 0;
                    for (; j < length; j++) {
                        if (array[i + j] != delimiter[j]) {
                            break;
                        }
                    }
                    if (j == length) {
                        result = i;
                        break;
                    }
                }
            }
            return result;
        }
    }
}
