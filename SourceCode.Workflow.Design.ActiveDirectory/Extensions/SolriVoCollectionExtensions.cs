using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Design.ActiveDirectory.Extensions
{
    public static class SolriVoCollectionExtensions
    {
        /// <summary>
        /// Flattens a collection of SolriVo to a List SolriVo.
        /// An item that has only one part takes over the IsList value of that part.
        /// </summary>
        /// <param name="that">The collection.</param>
        /// <returns></returns>
        public static SolriVo FlattenToListSolriVo(this Framework.PersistableObjectList<SolriVo> that)
        {
            var listField = new SolriVo
            {
                IsList = true,
                ListType = SourceCode.Framework.Data.ListType.SingleDimensional,
                ValueType = typeof(string)
            };

            foreach (var item in that)
            {
                // A single-part item takes its part's IsList; this changes the source item itself,
                // not only the copy added below.
                if (item.Parts.Count == 1)
                {
                    item.IsList = item.Parts[0].IsList;
                }

                // Clones are added, so later edits to the source items do not reach the flattened
                // field.
                listField.Parts.Add(item.Clone<SolriVo>());
            }

            return listField;
        }
    }
}
