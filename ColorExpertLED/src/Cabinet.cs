/*
 * Keeps a grid of cabinets, each sized in pixels and split into equal modules, and indexes them by
 * id. genCabinetSpace must run after Row and Col are set and before setCabinet, which fills both
 * the grid and an id-to-cell map; the lookups by id and the CabinetList go through that map.
 */
using System.Collections.Generic;


namespace ColorExpertLED
{
    public class RowCol
    {
        public int row;
        public int col;       

        public RowCol(int row, int col)
        {
            this.row = row;
            this.col = col;
        }
    }

    /// <summary>
    /// One cabinet of a layout file: id, pixel position and size, and the size of its modules.
    /// </summary>
    public class Cabinet
    {
        public int id;
        public int cx;
        public int cy;
        public int cWidth;
        public int cHeight;
        public int mWidth;
        public int mHeight;

        public Cabinet(int id)
        {
            this.id = id;
        }

        /// <summary>
        /// Integer division drops any partial module: cWidth 480 gives 3 with mWidth 160 and also
        /// with 150; an mWidth of 0 throws DivideByZeroException.
        /// </summary>
        public int ModuleCol { get { return cWidth / mWidth; } }
        public int ModuleRow { get { return cHeight / mHeight; } }
        /// <summary>
        /// Module numbers used elsewhere run from 1 to this count, e.g. 3 columns by 2 rows gives
        /// modules 1 to 6.
        /// </summary>
        public int ModuleCount { get { return ModuleCol * ModuleRow; } }
    }

    public class CabinetLayout
    {
        public int Row;
        public int Col;

        public Cabinet[,] cabinets;

        Dictionary<int, RowCol> locationOfCabinet = new Dictionary<int, RowCol>();

        public void genCabinetSpace()
        {
            // With Row or Col at 0 the grid is not allocated, and setCabinet then throws.
            if (Row != 0 && Col != 0)
            {
                cabinets = new Cabinet[Row, Col];
            }
        }

        public void setCabinet(int row, int col, Cabinet cabinet)
        {
            cabinets[row, col] = cabinet;

            RowCol rowCol = new RowCol(row, col);

            // Setting the same id again moves its map entry to the new cell; the earlier cell
            // keeps its reference to the cabinet.
            if (locationOfCabinet.ContainsKey(cabinet.id)) locationOfCabinet.Remove(cabinet.id);
            locationOfCabinet.Add(cabinet.id, rowCol);
        }

        public RowCol CabinetLocation(int cabinetID)
        {
            return locationOfCabinet[cabinetID];
        }

        public Cabinet getCabinetByID(int id)
        {
            RowCol rowCol = locationOfCabinet[id];

            return cabinets[rowCol.row, rowCol.col];
        }

        public Cabinet getCabinetByXY(RowCol xy)
        {
            return cabinets[xy.row, xy.col];            
        }

        public List<Cabinet> CabinetList
        {
            get
            {
                List<Cabinet> cabinetList = new List<Cabinet>();

                // Only cabinets placed through setCabinet appear, one per id; an unknown id passed
                // to the lookups throws KeyNotFoundException.
                foreach (int id in locationOfCabinet.Keys)
                {
                    cabinetList.Add(getCabinetByID(id));
                }

                return cabinetList;
            }
        }
        
    }
}
