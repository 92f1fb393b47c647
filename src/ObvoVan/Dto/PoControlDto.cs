/*
 * Holds a string identifier and an untyped list of items, each exposed through a plain get/set
 * property with no validation.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace ObvoVan.Dto
{
    public class PoControlDto
    {
        private String id;
        /// <summary>
        /// Untyped list, so the element type is whatever the caller stores; the setter keeps the
        /// reference it is given.
        /// </summary>
        private IList items;

        public PoControlDto()
        {

        }

        public String Id
        {
            get { return id; }
            set { id = value; }
        }

        public IList Items
        {
            get { return items; }
            set { items = value; }
        }
    }
}
