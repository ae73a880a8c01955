/*
 * Presents a list through an index table: position i returns list item table[i] and Count is the
 * table length. Items can thus be reordered or left out without changing the list. Sort requests
 * do nothing.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace SourceGrid
{
    public class MyUnsortableBoundList<T> : DevAge.ComponentModel.BoundList<T>
    {
        private readonly int[] _tablaCorrespondencia;

        public MyUnsortableBoundList(IList<T> list, int[] tablaCorrespondencia)
            : base(list)
        {
            _tablaCorrespondencia = tablaCorrespondencia;
        }

        public override object this[int index]
        {
            get
            {
                // With a table of {2, 0}, index 0 yields list item 2 and Count is 2.
                return base[_tablaCorrespondencia[index]];
            }
        }

        public override int Count
        {
            get
            {
                return _tablaCorrespondencia.Length;
            }
        }

        public override void ApplySort(ListSortDescriptionCollection sorts)
        {
        }
    }
}
