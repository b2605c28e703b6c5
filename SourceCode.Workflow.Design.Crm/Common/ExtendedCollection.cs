/*
 * A collection of CRM attribute fields, where each field pairs a title with a SolriVo value and is
 * persisted through the framework's OnLoad and OnSave hooks. Lookups and replacements by title
 * compare each stored title both to the given text and to its XML-escaped form. That way, a title
 * saved escaped still matches a caller passing the raw text. Each field creates its title and
 * SolriVo lazily on first read. It writes only non-empty values, deep-copies its SolriVo on Clone
 * and disposes it on Dispose.
 */
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;
using System.Collections.Generic;
using System.Security;

namespace SourceCode.Workflow.Design.Crm.Common
{
    /// <summary>
    /// Holds CRM attribute-to-Solrivo mappings; titles may be stored XML-escaped, so lookups by
    /// title also try the escaped form.
    /// </summary>
    public class CrmAttributes : PersistableObjectCollectionBase<PersistableContainerObject, CrmAttributeField>
    {

        /// <summary>
        /// Always returns -1, so any name-based index lookup that goes through this override
        /// reports no match. Title lookup is done by the string indexer instead.
        /// </summary>
        protected override int GetItemIndexByName(string name)
        {
            return -1;
        }

        public override CrmAttributeField this[int index]
        {
            get
            {
                return base[index];
            }
            set
            {
                base[index] = value;
            }
        }

        /// <summary>
        /// Scans in list order and returns the first field whose title equals itemTitle or
        /// SecurityElement.Escape(itemTitle). Returns null when nothing matches, including on an
        /// empty collection.
        /// </summary>
        public override CrmAttributeField this[string itemTitle]
        {
            get
            {
                foreach (CrmAttributeField fields in this.InnerList)
                {
                    if (fields.FieldTitle.Equals(itemTitle))
                        return fields;

                    // Matches a title saved in escaped form, for example "a&b" stored as
                    // "a&amp;b".
                    if(fields.FieldTitle.Equals(SecurityElement.Escape(itemTitle)))
                        return fields;

                }
                return null;
            }
            // Replaces every entry whose title matches, raw or escaped, not just the first. For
            // itemTitle "a<b" it also matches a stored "a&lt;b". When nothing matches, nothing is
            // added.
            set
            {
                for (int i = 0; i < this.InnerList.Count; i++)
                {
                    if ((this.InnerList[i] as CrmAttributeField).FieldTitle.Equals(itemTitle))
                    {
                        this.InnerList[i] = value;
                    }
                    else if ((this.InnerList[i] as CrmAttributeField).FieldTitle.Equals(SecurityElement.Escape(itemTitle)))
                    {
                        this.InnerList[i] = value;
                    }
                }
            }
        }

        public CrmAttributes(PersistableContainerObject obj)
            : base(obj)
        { }

    }

    public class CrmAttributeField : PersistableContainerObject
    {
        private string _fieldTitle;

        public string FieldTitle
        {
            get
            {
                // A null title is replaced with "" through the setter, so the first read raises a
                // FieldTitle change notification and never returns null.
                if (_fieldTitle == null)
                {
                    FieldTitle = "";
                }
                return _fieldTitle;
            }
            set { OnNotifyPropertyChanged("FieldTitle", ref _fieldTitle, value); }
        }

        private SolriVo _fieldSolriVo;

        public SolriVo FieldSolriVo
        {
            // Created through the setter with this field as owner, so reading FieldSolriVo never
            // yields null.
            get { if (_fieldSolriVo == null) { FieldSolriVo = new SolriVo(this); } return _fieldSolriVo; }
            set { OnNotifyPropertyChanged("FieldSolriVo", ref _fieldSolriVo, value); }
        }


        protected override System.Collections.IEnumerable ContainedList
        {
            get
            {
                return null;
            }
        }
        public CrmAttributeField()
        {
            
        }
        public CrmAttributeField(PersistableContainerObject Parent)
            : this()
        {
            // The parent must be set so the lazily created SolriVo can be owned by this object.
            Container = Parent;
            InitializeFields();
        }

        private void InitializeFields()
        {
            
        }

        /// <summary>
        /// Only properties present in the content are assigned. A missing FieldTitle or
        /// FieldSolriVo keeps its current value, which still reads back as "" or a new SolriVo
        /// through the lazy getters.
        /// </summary>
        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            if (content.HasProperty("FieldTitle"))
            {
                FieldTitle = content.GetPropertyAsString("FieldTitle");
            }

            if (content.HasProperty("FieldSolriVo"))
            {
                FieldSolriVo = (SolriVo)content.GetPropertyAsPersistableObject("FieldSolriVo");
            }
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);

            // Reads the backing fields rather than the properties, so saving does not trigger lazy
            // creation. An empty title or empty SolriVo is omitted, and a reload then falls back
            // to the getter defaults.
            if (!string.IsNullOrEmpty(_fieldTitle))
            {
                content.SetProperty("FieldTitle", _fieldTitle);
            }

            if (!SolriVo.IsNullOrEmpty(_fieldSolriVo))
            {
                content.SetProperty("FieldSolriVo", _fieldSolriVo);
            }
        }

        public override T Clone<T>()
        {
            // The title is copied as a string, and the SolriVo is cloned so the copy and the
            // original each own and dispose their own instance.
            CrmAttributeField returnCrmField = base.Clone<CrmAttributeField>();

            if (!string.IsNullOrEmpty(_fieldTitle))
            {
                returnCrmField.FieldTitle = _fieldTitle;
            }

            if (!SolriVo.IsNullOrEmpty(_fieldSolriVo))
            {
                returnCrmField.FieldSolriVo = _fieldSolriVo.Clone<SolriVo>();
            }

            return returnCrmField as T;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The SolriVo is disposed only on the disposing path; both references are then
                // cleared before the base class runs its own disposal.
                if(_fieldSolriVo!=null)
                {
                    _fieldSolriVo.Dispose();
                }
                _fieldSolriVo = null;
                _fieldTitle = null;

            }
            base.Dispose(disposing);
        }
    }
}
