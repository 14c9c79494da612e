/*
 * Holds the name TextView and the ImageView of one list row, looked up by id from the row view
 * passed to the constructor.
 */
using Android.Views;

using Android.Widget;


namespace DreamCricket
{
    class CustomAdapterViewHolder : Java.Lang.Object
    {

        public TextView NameTxt;

        public ImageView Img;
        public CustomAdapterViewHolder(View itemView)
        {
            NameTxt = itemView.FindViewById<TextView>(Resource.Id.Name);
            Img = itemView.FindViewById<ImageView>(Resource.Id.Image);


        }
    }
}
