/*
 * Binds a JavaList of Spacecraft items to a ListView, showing each item's name and image in a row
 * inflated from Single_Layout. GetView reuses a recycled row when the list passes one in, and
 * inflates a new row only otherwise.
 */
using System;






using Android.Content;

using Android.Runtime;

using Android.Views;

using Android.Widget;


namespace DreamCricket

{
    class CustomAdapter : BaseAdapter

    {

        readonly Context c;

        readonly Android.Runtime.JavaList<Spacecraft> spacecrafts;

        LayoutInflater inflater;



        public CustomAdapter(Context c, JavaList<Spacecraft> spacecrafts)

        {

            this.c = c;

            this.spacecrafts = spacecrafts;

        }



        public override Java.Lang.Object GetItem(int position)

        {

            return spacecrafts.Get(position);

        }



        /// <summary>
        /// The id is just the position, so ids do not follow an item across a refresh that reorders
        /// the list.
        /// </summary>
        public override long GetItemId(int position)

        {

            return position;

        }



        public override View GetView(int position, View convertView, ViewGroup parent)

        {



            // The inflater is looked up on the first GetView call and kept for all later rows.
            if (inflater == null) inflater = (LayoutInflater)c.GetSystemService(Context.LayoutInflaterService); //Brings the view

            if (convertView == null) convertView = inflater.Inflate(Resource.Layout.Single_Layout, parent, false);//Inflates the custom view in the main activity



            CustomAdapterViewHolder vh = new CustomAdapterViewHolder(convertView) { NameTxt = { Text = spacecrafts[position].Name } };

            vh.Img.SetImageResource(spacecrafts[position].Image);

            return convertView;

        }



        public override int Count



        {

            // Count reads the list size, so an empty list gives zero rows.
            get { return spacecrafts.Size(); }



        }

    }

}
