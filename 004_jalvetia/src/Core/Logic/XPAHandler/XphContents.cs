/*
 * Carries the header block and the photo blocks that SaveXphFile writes.
 */
using System.Collections.Generic;
using Core.Logic.XPAHandler.Data;

namespace Core.Logic.XpaHandler
{
    public class XphContents
    {
        public XphHeaderDataBlock XphHeaderDataBlock { get; set; }
        public List<SpecificDataBlock> PhotoAlbumData { get; set; }
    }
}
