/*
 * Provides the single shared factory for messages, created lazily under a lock and published as
 * the base factory's Current. It adds no queries of its own, so all access goes through the
 * inherited factory members.
 */
using System;
using norteNia.DAL.BusinessObjects;
using Core.DBO.Entity.Emails;
using norteNia.DAL.Queries.Expressions;

namespace Core.DBO.Service.Emails
{
    public class MessagesService : Factory<Message>
    {
        private static MessagesService instance;
        private static readonly object syncRoot = new Object();

        public static MessagesService Instance
        {
            get
            {
                lock (syncRoot)
                {
                    if (instance == null)
                    {
                        instance = new MessagesService();
                        MessagesService.Current = instance;
                    }
                    return instance;
                }
            }
        }
    }
}
