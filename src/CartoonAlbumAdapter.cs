/*
 * Feeds cartoon cards into a RecyclerView and narrows them by title search. The adapter counts and
 * binds from the album's listCartoons, but keeps its own reference to the unfiltered list. The
 * nested filter computes matches from that reference and then reassigns the album's list, so the
 * album object itself changes. Each tap travels from the card's view holder through ItemClick as a
 * position in the list currently shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Square.Picasso;

namespace IslamicCartoon
{
    public class CartoonViewHolder : RecyclerView.ViewHolder
    {
        public CartoonViewHolder(View itemView, Action<int> listener) : base(itemView)
        {
            // LayoutPosition is read when the click happens, so it reflects where the card sits
            // now, not where it was when created.
            itemView.Click += (sender, e) => listener(LayoutPosition);
        }
    }

    public class CartoonAlbumAdapter : RecyclerView.Adapter, IFilterable
    {
        public event EventHandler<int> ItemClick;
        CartoonAlbum mCartoonAlbum;
        /// <summary>
        /// Captured once in the constructor, before any filtering, so every search starts from the
        /// full set.
        /// </summary>
        List<Cartoon> mAllCartoons;

        public CartoonAlbumAdapter(CartoonAlbum cartoonAlbum)
        {
            mCartoonAlbum = cartoonAlbum;
            mAllCartoons = cartoonAlbum.listCartoons;
            Filter = new CartoonFilter { mAdapter = this };
        }

        public Filter Filter { get; }

        public override int ItemCount => mCartoonAlbum.listCartoons.Count;

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.CartoonCardView, parent, false);
            return new CartoonViewHolder(itemView, position => ItemClick?.Invoke(this, position));
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            Picasso.Get()
                .Load(mCartoonAlbum.listCartoons[position].CartoonImageURL)
                .Placeholder(Resource.Drawable.sample_image)
                .Error(Resource.Drawable.error)
                .Into(holder.ItemView.FindViewById<ImageView>(Resource.Id.imageView));
            holder.ItemView.FindViewById<TextView>(Resource.Id.textView).Text = mCartoonAlbum.listCartoons[position].CartoonKey;
        }

        class CartoonFilter : Filter
        {
            public CartoonAlbumAdapter mAdapter;
            List<Cartoon> mMatches;

            protected override FilterResults PerformFiltering(Java.Lang.ICharSequence constraint)
            {
                // A cartoon matches when its title contains the query as a case-sensitive
                // substring, so an empty query matches every cartoon.
                mMatches = mAdapter.mAllCartoons.Where(c => c.CartoonKey.Contains(constraint.ToString())).ToList();
                return new FilterResults();
            }

            protected override void PublishResults(Java.Lang.ICharSequence constraint, FilterResults results)
            {
                // Matches reach this method through the mMatches field rather than FilterResults,
                // so PerformFiltering has to run first.
                mAdapter.mCartoonAlbum.listCartoons = mMatches;
                mAdapter.NotifyDataSetChanged();
            }
        }
    }
}
